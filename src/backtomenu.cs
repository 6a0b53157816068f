/*
 * Draws a button laid out for a 1920x1080 reference screen and loads scene index 16 when it is
 * clicked or Escape is released.
 */
using System;
using UnityEngine;

[Serializable]
public class backtomenu : MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backtomenuTexture;
	public float standardResolutionX;
	public float standardResolutionY;
	public backtomenu()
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
		// Scales GUI rects from 1920x1080 units to the real screen; on 960x540 the button draws at
		// (140, 30), sized 230x50.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / standardResolutionX, Screen.height / standardResolutionY, 1));
		if (GUI.Button(new Rect(280, 60, 460, 100), backtomenuTexture, guiSkin.button))
			Application.LoadLevel(16);
	}
}
