/*
 * Shrinks the object evenly on all axes at speed per second while moving it by translate. The
 * object is destroyed when its scale goes negative or after two seconds.
 */
using UnityEngine;

[System.Serializable]
public class ScaleWidthToMin : MonoBehaviour {

	public float speed;
	public Vector3 translate;
	public float speed_translate;
	// Use this for initialization
	public virtual void Start () {
		if (speed == 0) { speed = 1.5f;}
		Destroy (gameObject, 2);
	}
	
	// Update is called once per frame
	public virtual void Update () {
				float val = transform.localScale.x;
				// Every axis takes the x value. Example: from a scale of 1 at 1.5 per second,
				// shrinking takes about 0.67 s.
				transform.localScale = new Vector3((val - Time.deltaTime*speed), (val - Time.deltaTime*speed), (val - Time.deltaTime*speed));
		transform.Translate(translate * Time.deltaTime*speed_translate);
					  
				// val is read before the shrink, so the object is destroyed one frame after its
				// scale goes negative.
				if(val < 0) {
						Destroy (gameObject);
				}


	}

	public virtual void Main() {}
}
