/*
 * Reloads the current scene about 2.2 seconds after this component starts updating.
 */
using UnityEngine;

[System.Serializable]
public class RestartLevel : MonoBehaviour {
	private float timer;
	
	public RestartLevel() {
		timer = 2.2f;
	}

	// Update is called once per frame
	public virtual void Update () {
		timer -= Time.deltaTime;
		if(timer < 0)
			Application.LoadLevel (Application.loadedLevel);
	}

	public virtual void Main() {}
}
