/*
 * Blinks at random: each frame has a 0.2 percent chance to start a coroutine. It swaps each
 * Transform named Alien, this one included, to closedEyes for 0.1 seconds, one after another.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class moveFish : MonoBehaviour
{
	public Texture openEyes;
	public Texture closedEyes;
	public virtual IEnumerator changeTexture()
	{
		Component[] transforms = GetComponentsInChildren(typeof(Transform));
		for (int index = 0 ; index < transforms.Length ; index++)
		{
			Transform part = (Transform) transforms[index];
			if (part.name == "Alien")
			{
				part.renderer.material.mainTexture = closedEyes;
				yield return new WaitForSeconds(0.1f);
				part.renderer.material.mainTexture = openEyes;
			}
		}
	}
	
	public virtual void Update()
	{
		// At 60 frames per second this averages about one blink every 8 seconds.
		if (UnityEngine.Random.value < 0.002f)
			StartCoroutine(changeTexture());
	}
}
