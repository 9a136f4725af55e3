/*
 * Shows a value passed to ShowValue in this object's TextMesh, coercing non-strings to string
 * through the Boo runtime.
 */
using System;
using UnityEngine;

[Serializable]
public class testmsg : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void ShowValue(object i)
	{
		if (!(i is string))
		{
			i = Boo.Lang.Runtime.RuntimeServices.Coerce(i, typeof(string));
		}
		((TextMesh)GetComponent(typeof(TextMesh))).text = (string)i;
	}
}
