/*
 * Every frame, puts the main camera's y 2 units above the "hero" object that Main looks up.
 */
using System;
using UnityEngine;

[Serializable()]
public class CameraWay : MonoBehaviour{
	GameObject hero;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		Vector3 cpos=Camera.main.transform.position;
		cpos.y=hero.transform.position.y+2;
		Camera.main.transform.position=cpos;
	}
	
	public virtual void Main() {
		hero = GameObject.Find("hero");
	}
}
