/*
 * Pops up a speech bubble at random. Each frame, while enabled and no bubble is showing, a roll
 * may pick a word into SayWhat and start ShowBubble. ShowBubble makes the material opaque for a
 * few seconds, then transparent again. ShowLock is set for the whole display, so no new roll
 * happens until the coroutine clears it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SpeechBubbles : MonoBehaviour
{
	public int rndTrigger = 0;
	
	public bool ShowLock = false;
	
	private int fadeTime = 5;
	
	private int rndRange = 2500;
	
	public bool isEnabled = true;
	
	private int rndWordId = 0;
	
	public string SayWhat = string.Empty;
	
	public virtual void Start()
	{
		// Starts hidden by setting the material's alpha to zero.
		Color color = renderer.material.color;
		color.a = 0f;
		renderer.material.color = color;
	}
	
	public virtual void Update()
	{
		if (isEnabled && !ShowLock)
		{
			// Integer Range excludes the upper bound, so this gives 0 to 2499 and fires about once
			// per 2500 frames.
			rndTrigger = UnityEngine.Random.Range(0, rndRange);
			if (rndTrigger == 1)
			{
				rndWordId = UnityEngine.Random.Range(1, 7);
				switch (rndWordId)
				{
				case 1:
					SayWhat = "UUNGH";
					break;
				case 2:
					SayWhat = "GUK";
					break;
				case 3:
					SayWhat = "HUNGH!";
					break;
				case 4:
					SayWhat = "HMMGG!";
					break;
				case 5:
					SayWhat = "GUHH";
					break;
				case 6:
					SayWhat = "HMMMMMMM";
					break;
				case 7:
					SayWhat = "UGHHHHH";
					break;
				default:
					SayWhat = "ARRRRGH!";
					break;
				}
				StartCoroutine(ShowBubble());
			}
		}
	}
	
	public virtual IEnumerator ShowBubble()
	{
		ShowLock = true;
		Color color = renderer.material.color;
		color.a = 1f;
		renderer.material.color = color;
		// Integer Range(1, 4) adds 1, 2 or 3, so the bubble stays up for 4 to 6 seconds.
		yield return new WaitForSeconds(3 + UnityEngine.Random.Range(1, 4));
		color = renderer.material.color;
		color.a = 0f;
		renderer.material.color = color;
		ShowLock = false;
	}
}
