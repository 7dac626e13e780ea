using UnityEngine;

[System.Serializable]
public class TextLevel : MonoBehaviour {

	public float times;

	public GameObject textLvl;

	// Use this for initialization
	public virtual void Start () {
		
		// Level text lasts times seconds; it reads level from Gener on the GENERATION object.
		Destroy (gameObject, times);
		(textLvl.GetComponent(typeof(TextMesh)) as TextMesh).text = "LEVEL " + (GameObject.Find("GENERATION").GetComponent(typeof(Gener)) as Gener).level;
	}
	
	// Update is called once per frame
	public virtual void Update () {

	}

	public virtual void Main() {}
}
