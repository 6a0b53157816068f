using UnityEngine;
using System;

[Serializable]
public class fingerOver : MonoBehaviour{

private bool over;

	public virtual void Update(){
	
		// While a touch lies on this object's GUITexture it sends FingerOver; when the finger
		// leaves the texture or lifts, it sends FingerExit once.
		bool touching = Input.touchCount>=1 && guiTexture.HitTest(Input.GetTouch(0).position);
		if (touching)
			SendMessage("FingerOver");
		else if (over)
			SendMessage("FingerExit");
		over = touching;
	}
}
