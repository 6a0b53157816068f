/*
 * Picks one of three assigned fonts for this GUIText from the screen size at start, then tints its
 * material with fontColor.
 */
using System;
using UnityEngine;

[Serializable]
public class ResponsiveGuiFont : MonoBehaviour
{
	public int fontSize;
	public Color fontColor;
	public Font SmallFont;
	public Font MediumFont;
	public Font LargeFont;
	public ResponsiveGuiFont()
	{
		fontSize = 12;
		fontColor = Color.white;
	}
	
	public virtual void Start()
	{
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		// Either dimension under its limit is enough to pick the smaller font, so 1024x600 gets
		// MediumFont.
		if (screenWidth < 800 || screenHeight < 400)
			guiText.font = SmallFont;
		else if (screenWidth < 1050 || screenHeight < 650)
			guiText.font = MediumFont;
		else
			guiText.font = LargeFont;
		guiText.material.color = fontColor;
	}
}
