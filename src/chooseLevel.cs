/*
 * Clicking this object loads the scene named after it, unless its texture is the lock texture.
 */
using System;
using UnityEngine;

[Serializable]
public class chooseLevel : MonoBehaviour
{
	public Texture @lock;
	public int loadlevel;
	private bool zoom;
	public virtual void OnMouseDown()
	{
		if (renderer.material.mainTexture != @lock)
			Application.LoadLevel(this.name);
	}
	
	public virtual void Update()
	{
	}
}
