using UnityEngine;


[System.Serializable]
public class RotateZ : MonoBehaviour {

	public float speed;

	// Use this for initialization
	public virtual void Start () {
		// Zero speed falls back to 100 degrees per second.
		if (speed == 0) { speed = 100;}
	}
	
	// Update is called once per frame
	public virtual void Update () {

			transform.Rotate (Vector3.forward * Time.deltaTime * speed);

	}

	public virtual void Main() {}
}
