using System;
using UnityEngine;

[Serializable]
public class UseYourWords : MonoBehaviour
{
	public virtual void Update()
	{
		// The parent object must carry SpeechBubbles; the label mirrors its ShowLock every frame,
		// shown and hidden with it.
		if (((SpeechBubbles)transform.parent.gameObject.GetComponent(typeof(SpeechBubbles))).ShowLock)
		{
			int num = 1;
			Color color = renderer.material.color;
			float num2 = color.a = num;
			Color color2 = renderer.material.color = color;
			((TextMesh)GetComponent(typeof(TextMesh))).text = ((SpeechBubbles)transform.parent.gameObject.GetComponent(typeof(SpeechBubbles))).SayWhat;
		}
		else
		{
			int num3 = 0;
			Color color3 = renderer.material.color;
			float num4 = color3.a = num3;
			Color color4 = renderer.material.color = color3;
		}
	}
}
