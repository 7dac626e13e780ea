/*
 * Shakes the object about z for 0.3 seconds, then restores its starting angle and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class Vibration : MonoBehaviour {

	private float rotStart;
	private int side;
	private float timer;
	
	// Use this for initialization
	public virtual void Start () {
		rotStart = transform.localEulerAngles.z;
		transform.Rotate (Vector3.forward * -4);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		timer += Time.deltaTime;
		// Alternating +4 and -4 each frame flips the object between its start angle and 4 degrees
		// below it.
		if (side == 0)
			transform.Rotate (Vector3.forward * 4);
		else
			transform.Rotate (Vector3.forward * -4);

		side = 1 - side;
		
		if (timer > 0.3f) {
			Vector3 t = transform.localEulerAngles;
			t.z = rotStart;
			transform.localEulerAngles = t;
			Destroy (this);
		}
	}

	public virtual void Main() {}
}
