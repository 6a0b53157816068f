using UnityEngine;
using System;

[Serializable]
public class zlock : MonoBehaviour{	
    //the purpose of this script is to lock the z axis of the rigidbody
    //if the z axis is free,when the game object collide with other objects they may tend to rotate theirselfs on the z axis
    //and this is not what we are looking for    
	public virtual void  FixedUpdate () {
	// Every physics step pulls the ball back to z = 0.
	rigidbody.position = new Vector3(rigidbody.position.x,rigidbody.position.y,0);//to ensure z stays the same
	Quaternion rotation = rigidbody.rotation;
	// Only the quaternion's z component is zeroed, without renormalizing, so the resulting
	// rotation is not guaranteed to be a pure lock on z.
	rotation.z = 0; 
	rigidbody.rotation = rotation;
}
}
