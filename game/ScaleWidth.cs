/*
 * Starts the object almost zero wide. Once the hero is within 9.8 units below it, its width grows
 * by 5 per second until it reaches 1, and then the component removes itself. hero is set only in
 * Main.
 */
using UnityEngine;

[System.Serializable]
public class ScaleWidth : MonoBehaviour {
private GameObject hero;
	// Use this for initialization
	public virtual void Start () {
		Vector3 t = transform.localScale;
		t.x = 0.01f;
		transform.localScale = t;
		
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(transform.position.y < hero.transform.position.y + 9.8f) {	
			Vector3 t = transform.localScale;
			t.x = t.x + Time.deltaTime*5;
				transform.localScale = t;
			// Clamps the width to exactly 1, because the last step overshoots.
			if(transform.localScale.x > 1) {
				Vector3 t2 = transform.localScale;
				t2.x = 1;
					transform.localScale = t2;
					Destroy (this);
			}
		}


	}

	public virtual void Main() {
		hero = GameObject.Find("hero");
	}
}
