/*
 * Draws a restart button that reloads the current level, and loads level 16 when Escape is
 * released.
 */
using UnityEngine;
using System;

[Serializable]
public class restart : MonoBehaviour{

public GUISkin guiSkin;
public Texture2D restartLevelTexture;
public float standardResolutionX = 1920;
public float standardResolutionY = 1080;

	public virtual void Awake(){
	}
	
	public virtual void Update(){
		if (Input.GetKeyUp(KeyCode.Escape))
		        Application.LoadLevel(16); // back to the menu
	
	
	}
	
	public virtual void OnGUI(){
		// Scales the 1920x1080 layout to the screen: at 960x540 the button's rect at 750,790 lands
		// at 375,395.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, 
		new Vector3 (Screen.width/standardResolutionX, Screen.height/standardResolutionY, 1));
		
		if(GUI.Button(new Rect(750,790, 460, 100),restartLevelTexture,guiSkin.button))
			Application.LoadLevel(Application.loadedLevel);
		
	}
}
