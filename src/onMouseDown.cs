/*
 * Relays the start of the first touch to the object hit by a ray from this object's camera, as an
 * OnMouseDown message.
 */
using UnityEngine;
using System;

[Serializable]
public class onMouseDown : MonoBehaviour{

public float saveTime = 0;

	public virtual void Update(){
	
		if (Time.time>saveTime+0.05f){ 
			RaycastHit hit;
		if(Input.touchCount>=1){ 
				if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
					    // Construct a ray from the current touch coordinates 
						var ray = camera.ScreenPointToRay(Input.GetTouch(0).position); 
						if (Physics.Raycast(ray, out hit)) {
						     hit.transform.gameObject.SendMessage("OnMouseDown");
							// Only a hit restarts the 0.05-second wait; a touch that misses leaves
							// saveTime unchanged.
							saveTime = Time.time;
						}
					}
			}
		}
	}
}
