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
	/// <summary>
	/// Without the game object or component, only this script is destroyed and the belt never
	/// moves. The "near" and "far" children must exist.
	/// </summary>
	public virtual void  Start()
	{
		string name = "game";
		GameObject gameObject = GameObject.Find(name);
		if (gameObject == null)
		{
			UnityEngine.Object.DestroyObject(this);
		}
		else
		{
			this._game = (game)gameObject.GetComponent(typeof(game));
			if (this._game == null)
			{
				UnityEngine.Object.DestroyObject(this);
			}
			else
			{
				this.belt_near = this.transform.FindChild("near");
				this.belt_far = this.transform.FindChild("far");
				// Starts off to the right at x 15, with a random y within plus or minus 1 and
				// depth 890. Both layers start aligned.
				int num = 15;
				Vector3 localPosition = this.transform.localPosition;
				localPosition.x = num;
				this.transform.localPosition = localPosition;
				float y = (-1f + 2f * Random.value) * 1f;
				Vector3 localPosition3 = this.transform.localPosition;
				localPosition3.y = y;
				this.transform.localPosition = localPosition3;
				int z = 890;
				Vector3 localPosition5 = this.transform.localPosition;
				localPosition5.z = z;
				this.transform.localPosition = localPosition5;
				int x = 0;
				Vector3 localPosition7 = this.belt_near.transform.localPosition;
				localPosition7.x = x;
				this.belt_near.transform.localPosition = localPosition7;
				int x2 = 0;
				Vector3 localPosition9 = this.belt_far.transform.localPosition;
				localPosition9.x = x2;
				this.belt_far.transform.localPosition = localPosition9;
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
		// Freezes entirely in statuses 1, 3 and 4, including the start delay.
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
			// The parent slides left while the children creep right at 5% and 2.5% of that rate.
			// This makes the near and far layers drift at different speeds.
			float num = this.transform.localPosition.x - 1f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			Vector3 localPosition = this.transform.localPosition;
			localPosition.x = num;
			this.transform.localPosition = localPosition;
			float num2 = this.belt_near.transform.localPosition.x + 0.05f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			Vector3 localPosition3 = this.belt_near.transform.localPosition;
			localPosition3.x = num2;
			this.belt_near.transform.localPosition = localPosition3;
			float num3 = this.belt_far.transform.localPosition.x + 0.025f * Time.deltaTime * this.spd * this._game.get_matrix_time();
			Vector3 localPosition5 = this.belt_far.transform.localPosition;
			localPosition5.x = num3;
			this.belt_far.transform.localPosition = localPosition5;
			// The belt is destroyed only after the parent and near layer pass x -15 and the far
			// layer passes x -50 in world space.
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
	public virtual void  Main()
	{
	}
}
