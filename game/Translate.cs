/*
 * Sets the TextMesh text to Rus when the system language is Russian, and to Eng otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Translate : MonoBehaviour {

	public string Rus;
	public string Eng;

	// Use this for initialization
	public virtual void Start () {
	// Adding string.Empty turns the enum into its name so it can be compared.
	if (Application.systemLanguage + string.Empty == "Russian")
		(GetComponent(typeof(TextMesh)) as TextMesh).text = Rus;
	else
		(GetComponent(typeof(TextMesh)) as TextMesh).text = Eng;
	}

	public virtual void Main() {}
}
