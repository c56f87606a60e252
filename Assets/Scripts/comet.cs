/*
 * Repeatedly flies a comet streak across the view. spawn waits 10 to 15 s, places it at x = -18 at
 * a random height, and gives it a random length of 1 to 5 with a height of a quarter of that. It
 * also picks a speed factor of 1 to 2. Update then moves it along a fixed shallow upward direction
 * until x reaches 30, when it respawns.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable]
public class comet : MonoBehaviour
{
	private float wait;
	private float spd;
	public comet()
	{
		this.wait = 1f;
		this.spd = 1f;
	}
	public virtual void  Start()
	{
		this.spawn();
	}
	public virtual void  spawn()
	{
		this.wait = Random.value * 5f + 10f;
		Vector3 position = this.transform.localPosition;
		position.x = -18f;
		this.transform.localPosition = position;
		position = this.transform.localPosition;
		position.y = (-1f + 2f * Random.value) * 3f - 2f;
		this.transform.localPosition = position;
		Vector3 scale = this.transform.localScale;
		scale.x = 1f + Random.value * 4f;
		this.transform.localScale = scale;
		scale = this.transform.localScale;
		scale.y = this.transform.localScale.x / 4f;
		this.transform.localScale = scale;
		this.spd = Random.value + 1f;
	}
	public virtual void  Update()
	{
		if (this.wait > 0)
		{
			this.wait -= Time.deltaTime;
		}
		else
		{
			// The comet travels 35 * spd units per second; for example, speed 1.5 gives 52.5 units
			// per second.
			float step = Time.deltaTime * 35f * this.spd;
			Vector3 position = this.transform.localPosition;
			position.x = this.transform.localPosition.x + Mathf.Cos(0.26166666f) * step;
			this.transform.localPosition = position;
			position = this.transform.localPosition;
			position.y = this.transform.localPosition.y + Mathf.Sin(0.26166666f) * step;
			this.transform.localPosition = position;
			if (this.transform.localPosition.x >= 30)
			{
				this.spawn();
			}
		}
	}
}
