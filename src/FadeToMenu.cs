/*
 * Fades the material in at 0.3 alpha per second, then out at 0.5 per second, and loads scene index
 * 1 when the fade-out ends.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeToMenu : MonoBehaviour
{
	private bool disappear;
	public FadeToMenu() => disappear = true;
	
	public virtual void Update()
	{
		if (disappear)
		{
			Color fadeIn = renderer.material.color;
			fadeIn.a += 0.3f * Time.deltaTime;
			renderer.material.color = fadeIn;
		}
		// Reaching 0.95 alpha switches to fading out, and nothing here sets the flag back.
		if (!(renderer.material.color.a < 0.95f))
			disappear = false;
		if (!(disappear))
		{
			Color fadeOut = renderer.material.color;
			fadeOut.a -= 0.5f * Time.deltaTime;
			renderer.material.color = fadeOut;
		}
		if (!(renderer.material.color.a > 0.01f) && !(disappear))
			Application.LoadLevel(1);
	}
}
