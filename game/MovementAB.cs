/*
 * Moves the object back and forth between its start position and the position of a child named
 * EndPoint, at speed units per second.
 */
using UnityEngine;

[System.Serializable]
public class MovementAB : MonoBehaviour {

	private Vector3 startMarker;
	private Vector3 endMarker;
	public float speed;
	private float startTime;
	private float journeyLength;
	
	// Use this for initialization
	public virtual void Start () {
		startMarker = transform.position;
		
		foreach (Transform child in transform) {
			// The marker child is read and then destroyed. Without one, endMarker stays
			// Vector3.zero.
			if(child.name == "EndPoint") {
				endMarker = child.position;
				Destroy(child.gameObject);
			}
		}
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, endMarker);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		float distance = (Time.time - startTime) * speed;
		
		// Example: with a length of 10 and a speed of 2, the fraction is 0.992 after 4.96 s, so
		// Resets runs.
		float fracJourney = distance / journeyLength;
		Debug.Log (fracJourney);
		transform.position = Vector3.Lerp(startMarker, endMarker, fracJourney);
		if (fracJourney > 0.99)
						Resets ();
	}

	/// <summary>
	/// Swaps the endpoints and restarts the clock, so the next leg runs in reverse.
	/// </summary>
	public virtual void Resets() {
		Vector3 t = startMarker;
		startMarker = endMarker;
		endMarker = t;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, endMarker);
	}

	public virtual void Main() {}
}
