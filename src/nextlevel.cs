/*
 * Draws a next-level button in 1920x1080 reference units that loads the scene after the current
 * one; releasing Escape loads scene index 16.
 */
using System;
using UnityEngine;

[Serializable]
public class nextlevel : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D nextLevelTexture;
	public float standardResolutionX;
	public float standardResolutionY;
	public nextlevel()
	{
		standardResolutionX = 1920;
		standardResolutionY = 1080;
	}
	
	public virtual void Awake()
	{
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(16);
	}
	
	public virtual void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / standardResolutionX, Screen.height / standardResolutionY, 1));
		// On 1280x720 the scale is 2/3, so the button lands at (480, 526.7), sized 293.3 by 66.7.
		if (GUI.Button(new Rect(720, 790, 440, 100), nextLevelTexture, guiSkin.button))
			Application.LoadLevel(Application.loadedLevel + 1);
	}
}
