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
		// The optional "tap" child starts at zero scale and z 2, so it is invisible until clicked.
		this.tap = this.transform.FindChild("tap");
		if (this.tap)
		{
			int num = 0;
			Vector3 localScale = this.tap.transform.localScale;
			localScale.y = num;
			this.tap.transform.localScale = localScale;
			int num2 = num;
			Vector3 localScale3 = this.tap.transform.localScale;
			localScale3.x = num2;
			this.tap.transform.localScale = localScale3;
			int num3 = 0;
			Vector3 localPosition = this.tap.transform.localPosition;
			localPosition.y = num3;
			this.tap.transform.localPosition = localPosition;
			int num4 = num3;
			Vector3 localPosition3 = this.tap.transform.localPosition;
			localPosition3.x = num4;
			this.tap.transform.localPosition = localPosition3;
			int num5 = 2;
			Vector3 localPosition5 = this.tap.transform.localPosition;
			localPosition5.z = num5;
			this.tap.transform.localPosition = localPosition5;
		}
		this.reset();
		this.fn = new int[2];
	}
	public virtual void  LateUpdate()
	{
		if (!this.working)
		{
			return;
		}
		// When the game is paused, the animation and click handling both freeze.
		if (Time.timeScale <= 0)
		{
			return;
		}
		Vector3 vector;
		vector = default(Vector3);
		if (this.tap_time > 0)
		{
			// tap_time falls 2 per second, so a tap of 1 lasts 0.5 seconds. The ring shrinks from
			// scale 7 to 0.
			this.tap_time -= Time.deltaTime * 2f;
			if (this.tap_time <= 0)
			{
				this.tap_time = 0f;
			}
			if (this.tap)
			{
				float num = 7f * this.tap_time;
				Vector3 localScale = this.tap.transform.localScale;
				localScale.y = num;
				this.tap.transform.localScale = localScale;
				float x = num;
				Vector3 localScale3 = this.tap.transform.localScale;
				localScale3.x = x;
				this.tap.transform.localScale = localScale3;
			}
		}
		// A locked button is drawn half grey and transparent and ignores clicks. A running tap
		// animation still finishes.
		if (this.locked)
		{
			this.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		}
		else
		{
			this.renderer.material.color = new Color((float)1, (float)1, (float)1, (float)1);
		}
		if (this.locked)
		{
			return;
		}
		// Once selected, the button ignores clicks until reset runs, either through autoreset or
		// from outside.
		if (this.selected)
		{
			return;
		}
		// pressed limits the hit test to once per press. The cooldown only counts down while
		// nothing is pressed.
		if (this.input.get_click())
		{
			if (this.inactive_time <= 0)
			{
				if (!this.pressed)
				{
					Vector2 click_pos = this.input.get_click_pos();
					vector = Camera.main.ScreenToWorldPoint(new Vector3(click_pos.x, click_pos.y, (float)0));
					vector.x -= this.transform.position.x;
					vector.y -= this.transform.position.y;
					Vector2 vector2 = default(Vector2);
					// The hit box is scale divided by 2.1 on each side, slightly inside the drawn
					// half-size, and multiplied by the parent's scale.
					vector2.x = Mathf.Abs(this.transform.localScale.x / 2.1f);
					vector2.y = Mathf.Abs(this.transform.localScale.y / 2.1f);
					if (this.transform.parent != null)
					{
						vector2.x *= this.transform.parent.localScale.x;
						vector2.y *= this.transform.parent.localScale.y;
					}
					if (Mathf.Abs(vector.x) < vector2.x)
					{
						if (Mathf.Abs(vector.y) < vector2.y)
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
							// After a hit, at least 0.25 seconds with no press must pass before
							// the next hit.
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
		// The atlas is a 4 by 4 grid. For example, texture_id 5 gives column 1, row 1, offset
		// (0.25, 0.5).
		float num = (float)this.texture_id % 4f;
		float num2 = Mathf.FloorToInt((float)this.texture_id / 4f);
		// Flip negates the x scale and shifts the offset one cell right, so the same cell is shown
		// mirrored.
		float num3 = (float)((!this.flip) ? 0 : 0.25f) + num * 0.25f;
		float num4 = 0.25f * num2 + 0.25f;
		this.renderer.material.mainTextureScale = new Vector2(((!this.flip) ? 0.25f : -0.25f), 0.25f);
		this.renderer.material.mainTextureOffset = new Vector2(num3, 1f - num4);
	}
	public virtual void  Main()
	{
	}
}
