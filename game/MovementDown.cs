using UnityEngine;

[System.Serializable]
public class MovementDown : MonoBehaviour {
	public float speed;
	public float destr_time;
	
	// Use this for initialization
	public virtual void Start () {
		// Zero in the inspector means use the default of 50 units per second downward.
		if (speed == 0) { speed = -50;}
		// Zero lifetime means the default of 4 seconds.
		if (destr_time == 0) { Destroy (gameObject, 4);}
		else Destroy (gameObject, destr_time);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		transform.Translate (Vector3.up * Time.deltaTime * speed);
	}
	
	public virtual void Main() {}
}
