/*
 * Fades the sprite from opaque to transparent over about one second while it follows the main
 * camera, then destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class AlphaToLow : MonoBehaviour {
	private float timer;
	
	public AlphaToLow() {
		timer = 1;
	}

	public virtual void Start () {
		transform.parent = Camera.main.transform;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		timer -= Time.deltaTime;
		Color c = (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
		// Alpha equals the time left, so it falls linearly from 1 to 0.
		c.a = timer;
		(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = c;
		if(timer < 0)
			Destroy (gameObject);
	}

	public virtual void Main() {}
}
