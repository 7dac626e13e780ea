/*
 * Press animation for a clicked object: it shrinks to 85% of its x scale and regrows one unit per
 * second. At full size it broadcasts DoAction with the object to the main camera and removes
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClick : MonoBehaviour
{
	// Mono

	private float timer;
	private float speed;

	private float start_x;

	public virtual void  Start ()
	{
		start_x = transform.localScale.x;
		
		transform.localScale = transform.localScale * 0.85f;
		
		speed = 1;
	}

	public virtual void  Update ()
	{
		float s = transform.localScale.x;
		timer += Time.deltaTime;
		// Only the x scale is read, so all three axes end at the uniform size start_x.
		transform.localScale = new Vector3(s + (Time.deltaTime * speed), s + (Time.deltaTime * speed), s + (Time.deltaTime * speed));
		
		if (transform.localScale.x > start_x)
		{
			transform.localScale = new Vector3(start_x, start_x, start_x);
			Camera.main.gameObject.BroadcastMessage("DoAction", gameObject);
			Destroy(this);
		}
	}

	// Common

	public virtual void  Main ()
	{
	}
}
