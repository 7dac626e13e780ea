using UnityEngine;

/// <summary>
/// Once the object falls below the camera, spawns a particle at ship and mirrors the object
/// horizontally, a single time.
/// </summary>
[System.Serializable]
public class RedShipSwitch : MonoBehaviour {

	public GameObject ship;
	public GameObject particl;
	// Use this for initialization
	public virtual void Start () {
	}

	// Update is called once per frame
	public virtual void Update () {
		if(transform.position.y < Camera.main.transform.position.y) {	
			
			Instantiate (particl, ship.transform.position, particl.transform.rotation);
			// Destroy takes effect at the end of the frame, so the flip below still runs.
			Destroy (this);
			Vector3 t = transform.localScale;
			t.x = t.x * -1;
			transform.localScale = t;
		}
	}

	public virtual void Main() {}
}
