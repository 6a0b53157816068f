/*
 * Swaps this GUITexture between two images on FingerOver and FingerExit messages, and on Escape
 * release stores 0 under the "Status Start" preference.
 */
using System;
using UnityEngine;

[Serializable]
public class startnewgame : MonoBehaviour
{
	public Texture2D textura;
	public Texture2D texturaover;
	public virtual void FingerOver() => guiTexture.texture = texturaover;
	
	public virtual void FingerExit() => guiTexture.texture = textura;
	
	public virtual void OnMouseDown()
	{
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
			PlayerPrefs.SetInt("Status Start", 0);
	}
}
