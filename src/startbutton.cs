/*
 * Clicking this object loads scene index 16.
 */
using System;
using UnityEngine;

[Serializable]
public class startbutton : MonoBehaviour
{
	public virtual void OnMouseDown() => Application.LoadLevel(16);
}
