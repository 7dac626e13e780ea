/*
 * Pop-in animation: the object starts at near-zero scale and waits start_time seconds. It then
 * grows by speed per second until it passes its original x scale, clamps to that size on all axes
 * and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class ScaleAll : MonoBehaviour
{
	// Mono

	public float speed;
	public float start_time;

	private float start_x;
	private float timer;

	public virtual void  Start ()
	{
		start_x = transform.localScale.x;
		transform.localScale = new Vector3(0.001f, 0.001f, 0.001f); 
	}

	public virtual void  Update ()
	{
		float s = transform.localScale.x;
		timer += Time.deltaTime;
		if (timer > start_time)
		{
			transform.localScale = new Vector3(s + (Time.deltaTime * speed), s + (Time.deltaTime * speed), s + (Time.deltaTime * speed));
			
			
			if (transform.localScale.x > start_x)
			{
				transform.localScale = new Vector3(start_x, start_x, start_x);
				Destroy(this);
			}
		} 
	}

	// Common

	public virtual void  Main ()
	{
	}
}
