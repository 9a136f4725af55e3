/*
 * Scrolls this object's material texture sideways at MistSpeed per second of game time while
 * enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class CreepingFog : MonoBehaviour
{
	public float MistSpeed = 1f;
	
	public bool isEnabled = true;
	
	public virtual void Update()
	{
		if (isEnabled)
		{
			renderer.material.mainTextureOffset = new Vector2(MistSpeed * Time.time, 0f);
		}
	}
}
