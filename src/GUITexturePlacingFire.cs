using System;
using UnityEngine;

[Serializable]
public class GUITexturePlacingFire : MonoBehaviour
{
	public float guiRatioy;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth;
	public Vector3 GUIsF;
	public GUISkin SKIN;
	public float xfactor;
	public float yfactor;
	public float xposition;
	public float yposition;
	public float xdistance;
	public float ydistance;
	public float xspace;
	public int xdistancefact;
	public int ydistancefact;
	public float buttonxsize;
	public float buttonysize;
	/// <summary>
	/// Sizes follow the current screen. xfactor, yfactor, xdistancefact and ydistancefact must be
	/// nonzero; a zero gives infinity rather than an error.
	/// </summary>
	public virtual void Awake()
	{
		sWidth = Screen.width;
		xposition = sWidth / 3;
		sHeigth = Screen.height;
		buttonxsize = sWidth / xfactor;
		buttonysize = sWidth / yfactor;
		xdistance = sWidth / xdistancefact;
		ydistance = sHeigth / ydistancefact;
		// guiRatioy is width over 1920 and guiRatiox is height over 1080. For example, a 960x540
		// screen gives 0.5 for both.
		guiRatioy = sWidth / 1920;
		guiRatiox = sHeigth / 1080;
		GUIsF = new Vector3(guiRatiox, guiRatioy, 1);
		// Rect is a struct, so the modified copy must be written back to pixelInset. On a
		// 1200x600 screen the inset ends at (400, 200), sized 200x50.
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width / 3;
		inset.y = Screen.height / 3;
		inset.width = 200;
		inset.height = 50;
		guiTexture.pixelInset = inset;
	}
}
