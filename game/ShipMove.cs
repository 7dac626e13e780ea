/*
 * Moves the object along its local up axis at 3 units per second and destroys it after 4 seconds.
 * The direction reverses when its x scale is positive.
 */
using UnityEngine;

[System.Serializable]
public class ShipMove : MonoBehaviour {

	private float side;

	public virtual void Start() {
		side = 3;
		
		if (transform.localScale.x > 0) {
			side = -3;
		}
		Destroy (gameObject, 4);
	}
	// Update is called once per frame
	public virtual void Update () {
		
		transform.Translate (Vector3.up * Time.deltaTime * side);
	}

	public virtual void Main() {}
}
