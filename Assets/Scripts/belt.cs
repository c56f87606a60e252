/*
 * Scrolls a belt object and its two child layers, "near" and "far", leftward from x = 15 once its
 * wait delay has run out. Start places the belt at a random height and zeroes both layers; spawn
 * can later change the delay and speed. Movement scales with the game's matrix time and stops
 * while the game status is 1, 3 or 4. The object is destroyed once all three have passed their
 * left limits.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable]
public class belt : MonoBehaviour
{
	public float wait;
	public float spd;
	private Transform belt_near;
	private Transform belt_far;
	private game _game;
	private int ast_id;
	public belt()
	{
		this.wait = 1f;
		this.spd = 0.5f;
	}
	public virtual void  Start()
	{
		GameObject g = GameObject.Find("game");
		if (g == null)
		{
			// Without a game object, only this component is removed, so the belt never moves.
			UnityEngine.Object.DestroyObject(this);
		}
		else
		{
			this._game = (game)g.GetComponent(typeof(game));
			if (this._game == null)
			{
				UnityEngine.Object.DestroyObject(this);
			}
			else
			{
				this.belt_near = this.transform.FindChild("near");
				this.belt_far = this.transform.FindChild("far");
				Vector3 localPosition = this.transform.localPosition;
				localPosition.x = 15;
				localPosition.y = (-1f + 2f * Random.value) * 1f;
				localPosition.z = 890;
				this.transform.localPosition = localPosition;
				localPosition = this.belt_near.transform.localPosition;
				localPosition.x = 0;
				this.belt_near.transform.localPosition = localPosition;
				localPosition = this.belt_far.transform.localPosition;
				localPosition.x = 0;
				this.belt_far.transform.localPosition = localPosition;
			}
		}
	}
	/// <summary>
	/// Sets the new delay, and the new speed when it is positive; otherwise the speed stays.
	/// </summary>
	public virtual void  spawn(float wt, float sp)
	{
		if (sp > 0)
		{
			this.spd = sp;
		}
		this.wait = wt;
	}
	public virtual void  Update()
	{
		if (this._game == null)
		{
			return;
		}
		if (this._game.get_status() == 1 || this._game.get_status() == 3 || this._game.get_status() == 4)
		{
			return;
		}
		if (this.wait > 0)
		{
			this.wait -= Time.deltaTime;
		}
		else
		{
			Vector3 localPosition = this.transform.localPosition;
			// The parent moves left by spd per second, while the layers shift right in local space
			// by 0.05 and 0.025 of that, so they lag behind it.
			localPosition.x -= 1f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			this.transform.localPosition = localPosition;
			localPosition = this.belt_near.transform.localPosition;
			localPosition.x += 0.05f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			this.belt_near.transform.localPosition = localPosition;
			localPosition = this.belt_far.transform.localPosition;
			localPosition.x += 0.025f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			this.belt_far.transform.localPosition = localPosition;
			// All three must be past their limits before the object is destroyed; the far layer
			// must reach -50.
			if (this.transform.position.x <= -15)
			{
				if (this.belt_near.transform.position.x <= -15)
				{
					if (this.belt_far.transform.position.x <= -50)
					{
						UnityEngine.Object.Destroy(this.gameObject);
					}
				}
			}
		}
	}
}
