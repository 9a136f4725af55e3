/*
 * Mirrors the parent's SpeechBubbles state. While the parent's ShowLock is set, this object's
 * material is shown and the parent's SayWhat is copied into its TextMesh; otherwise it is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class UseYourWords : MonoBehaviour
{
	public virtual void Update()
	{
		if (((SpeechBubbles)transform.parent.gameObject.GetComponent(typeof(SpeechBubbles))).ShowLock)
		{
			Color color = renderer.material.color;
			color.a = 1f;
			renderer.material.color = color;
			((TextMesh)GetComponent(typeof(TextMesh))).text = ((SpeechBubbles)transform.parent.gameObject.GetComponent(typeof(SpeechBubbles))).SayWhat;
		}
		else
		{
			Color color = renderer.material.color;
			color.a = 0f;
			renderer.material.color = color;
		}
	}
}
