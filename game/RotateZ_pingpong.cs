using UnityEngine;

/// <summary>
/// Swings the object about z between roughly -15 and 15 degrees, at speed degrees per second.
/// </summary>
[System.Serializable]
public class RotateZ_pingpong : MonoBehaviour {
	private int side;
	public float speed;
	// Use this for initialization
	public virtual void Start () {
		if (speed == 0) { speed = 20;}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (side == 0) {
			
				transform.Rotate (Vector3.forward * Time.deltaTime * speed);
				// eulerAngles.z stays between 0 and 360, so negative angles read as near 345. The
				// 150 split tells the two sides apart.
				if (transform.eulerAngles.z > 15 && transform.eulerAngles.z < 150)
						side = 1 - side;
		} else {
				transform.Rotate (Vector3.forward * -Time.deltaTime * speed);
				if (transform.eulerAngles.z < 345 && transform.eulerAngles.z > 150)
						side = 1 - side;
		}
	}

	public virtual void Main() {}
}
