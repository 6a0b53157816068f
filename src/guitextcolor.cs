/*
 * Reapplies the chosen color to this GUIText's material every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class guitextcolor : MonoBehaviour
{
	public Color color;
	public virtual void Update() => guiText.material.color = color;
}
