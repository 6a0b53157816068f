/*
 * Shows the texture for the current scene, so scene 1 uses texturesArray[0].
 */
using System;
using UnityEngine;

[Serializable]
public class levelChange : MonoBehaviour
{
	public Texture[] texturesArray;
	public virtual void Start() => guiTexture.texture = texturesArray[Application.loadedLevel - 1];
}
