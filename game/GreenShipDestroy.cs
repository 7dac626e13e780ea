using UnityEngine;

[System.Serializable]
public class GreenShipDestroy : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Starts shrinking once the ship goes below the camera; checked each frame, so a new
		// shrink component is added every frame after that.
		if(transform.position.y < Camera.main.transform.position.y) {	
			gameObject.AddComponent(typeof(ScaleWidthToMin));
		}
	}

	public virtual void Main() {}
}
