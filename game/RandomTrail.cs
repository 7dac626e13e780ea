using UnityEngine;

[System.Serializable]
public class RandomTrail : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Reset each frame so the jitter never builds up; x offset is always within plus or minus
		// 0.1.
		transform.localPosition = new Vector3(0, 0, 0);
		
		transform.Translate(Vector3.right*Random.Range(-0.1f,0.1f));
	}

	public virtual void Main() {}
}
