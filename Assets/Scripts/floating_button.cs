/*
 * Makes a sprite act as a tappable button, reading input from a my_input component on the same
 * object. A new click inside its box marks it selected, sends button_click with [function_id,
 * sub_id] to its parent, and plays a shrinking "tap" child effect. A selected button ignores
 * clicks until reset runs, either through autoreset or from outside. reset picks the sprite cell
 * from texture_id in a 4x4 sheet. Locked buttons are dimmed and ignore input.
 */
using System;
using UnityEngine;


[Serializable]
public class floating_button : MonoBehaviour
{
	private Vector3 scale;
	private Vector3 pos;
	private bool pressed;
	private bool selected;
	private float selected_zoom;
	private float inactive_time;
	private GUIText _text;
	private Transform tap;
	private float tap_time;
	public bool working;
	public bool locked;
	public int function_id;
	public int texture_id;
	public int sub_id;
	public bool flip;
	public bool autoreset;
	private my_input input;
	private int[] fn;
	public floating_button()
	{
		this.working = true;
	}
	public virtual void  set_tap_time(float f)
	{
		this.tap_time = f;
	}
	public virtual void  Start()
	{
		this.input = (my_input)this.GetComponent(typeof(my_input));
		this.tap = this.transform.FindChild("tap");
		if (this.tap)
		{
			Vector3 localScale = this.tap.transform.localScale;
			localScale.y = 0;
			localScale.x = 0;
			this.tap.transform.localScale = localScale;
			Vector3 localPosition = this.tap.transform.localPosition;
			localPosition.y = 0;
			localPosition.x = 0;
			localPosition.z = 2;
			this.tap.transform.localPosition = localPosition;
		}
		this.reset();
		// fn is allocated once and reused for every message, so receivers see the same array each
		// time.
		this.fn = new int[2];
	}
	public virtual void  LateUpdate()
	{
		if (!this.working)
		{
			return;
		}
		if (Time.timeScale <= 0)
		{
			return;
		}
		Vector3 world_pos = default(Vector3);
		if (this.tap_time > 0)
		{
			// tap_time falls at 2 per second, so the 7-unit tap effect shrinks to nothing in 0.5
			// s.
			this.tap_time -= Time.deltaTime * 2f;
			if (this.tap_time <= 0)
			{
				this.tap_time = 0f;
			}
			if (this.tap)
			{
				float size = 7f * this.tap_time;
				Vector3 localScale = this.tap.transform.localScale;
				localScale.y = size;
				localScale.x = size;
				this.tap.transform.localScale = localScale;
			}
		}
		if (this.locked)
		{
			this.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		}
		else
		{
			this.renderer.material.color = new Color(1, 1, 1, 1);
		}
		if (this.locked)
		{
			return;
		}
		if (this.selected)
		{
			return;
		}
		// pressed makes a held click count only once. Releasing clears it and lets inactive_time
		// run down; clicks are ignored until it reaches zero.
		if (this.input.get_click())
		{
			if (this.inactive_time <= 0)
			{
				if (!this.pressed)
				{
					Vector2 click_pos = this.input.get_click_pos();
					world_pos = Camera.main.ScreenToWorldPoint(new Vector3(click_pos.x, click_pos.y, 0));
					world_pos.x -= this.transform.position.x;
					world_pos.y -= this.transform.position.y;
					Vector2 half_size = default(Vector2);
					// The hit box is slightly smaller than the sprite and scaled by the parent.
					// Abs keeps it valid for negative (flipped) scales.
					half_size.x = Mathf.Abs(this.transform.localScale.x / 2.1f);
					half_size.y = Mathf.Abs(this.transform.localScale.y / 2.1f);
					if (this.transform.parent != null)
					{
						half_size.x *= this.transform.parent.localScale.x;
						half_size.y *= this.transform.parent.localScale.y;
					}
					if (Mathf.Abs(world_pos.x) < half_size.x)
					{
						if (Mathf.Abs(world_pos.y) < half_size.y)
						{
							this.selected = true;
							this.fn[0] = this.function_id;
							this.fn[1] = this.sub_id;
							// The parent, if any, receives the pair [function_id, sub_id] through
							// button_click.
							if (this.transform.parent != null)
							{
								this.transform.parent.gameObject.SendMessage("button_click", this.fn);
							}
							if (this.autoreset)
							{
								this.reset();
							}
							// inactive_time only decreases while no click is held, so after a hit
							// the next click needs 0.25 s of release first.
							this.inactive_time = 0.25f;
							this.selected_zoom = 0f;
							this.tap_time = 1f;
						}
					}
					this.pressed = true;
				}
			}
		}
		else
		{
			this.pressed = false;
			this.inactive_time -= Time.deltaTime;
		}
	}
	public virtual void  reset()
	{
		this.selected = false;
		this.pressed = false;
		this.selected_zoom = 0f;
		this.inactive_time = 0.025f;
		float column = this.texture_id % 4f;
		float row = Mathf.FloorToInt(this.texture_id / 4f);
		// Flipping uses a negative x scale with the offset moved one cell right, which mirrors the
		// cell; texture_id 5 gives x 0.25 (0.5 flipped) and offset y 0.5.
		float x = ((!this.flip) ? 0 : 0.25f) + column * 0.25f;
		float y = 0.25f * row + 0.25f;
		this.renderer.material.mainTextureScale = new Vector2(((!this.flip) ? 0.25f : -0.25f), 0.25f);
		this.renderer.material.mainTextureOffset = new Vector2(x, 1f - y);
	}
}
