using System;
using UnityEngine;

[Serializable()]
public class GeneratorOnLine : MonoBehaviour{
	
	public virtual void Start () {
	
	}
	
	// Each new block runs through this function in order to work out if it should be destroyed
	public virtual void Update () {
		// Once a block is 15 units below the camera it is replaced, so the number of live blocks
		// stays constant.
		if (transform.position.y < Camera.main.transform.position.y-15) {
		GameObject.Find("GENERATION").BroadcastMessage("Generate");
		Destroy(gameObject);
		}
	}
	
	public virtual void Main() {
	}
}
