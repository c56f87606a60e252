/*
 * Once per second, restarts the tap effect of the floating_button on the same object by calling
 * set_tap_time(1), then resets the one-second timer.
 */
using System;
using UnityEngine;


[Serializable]
public class autotap : MonoBehaviour
{
	private float timer;
	public autotap()
	{
		this.timer = 1f;
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		this.timer -= Time.deltaTime;
		if (this.timer <= 0f)
		{
			((floating_button)this.gameObject.GetComponent(typeof(floating_button))).set_tap_time(1f);
			this.timer = 1f;
		}
	}
}
