/*
 * At start, gives the root of each cube up to the saved killredlevel index its matching texture.
 */
using System;
using UnityEngine;

[Serializable]
public class scenes : MonoBehaviour
{
	public Transform[] cube;
	public Texture[] textures;
	public virtual void Start()
	{
		// Keeps the display awake.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The bound is inclusive, so a saved value of 2 updates cubes 0, 1 and 2.
		for (int i = 0 ; i <= PlayerPrefs.GetInt("killredlevel") ; i++)
		{
			cube[i].root.renderer.material.mainTexture = textures[i];
		}
	}
}
