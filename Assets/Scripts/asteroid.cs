/*
 * Drives one pseudo-3D asteroid that flies toward the camera. While the game reports status 2,
 * pos.z is a depth that shrinks each frame. When it gets close to zero, the asteroid is pushed
 * back by 1.5 and respawn picks a new sprite, spin and lateral position from the current wave.
 * Update projects pos onto the screen by dividing x, y and scale by depth, and picks a cell of a
 * 4x2 texture sheet from ast_id. Near zero depth it compares its screen position with the player's
 * to register near misses, oxygen pickups or a kill. An ast_id of 0 means an empty slot that is
 * not drawn.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable]
public class asteroid : MonoBehaviour
{
	private float angle;
	private float sangle;
	public Vector3 pos;
	public float save_zworld;
	public int id;
	private float zspeed;
	private Vector2 xy;
	private game _game;
	private float pause;
	private int ast_id;
	private float rsz;
	private int ast_oxy;
	private int ast_sat;
	public asteroid()
	{
		this.pos = new Vector3(0f, 0f, 1f);
		this.save_zworld = 1f;
		this.id = -1;
		this.zspeed = 0.08f;
		this.rsz = 1f;
		this.ast_oxy = 8;
		this.ast_sat = 7;
	}
	public virtual void  respawn()
	{
		this.get_game();
		if (this._game == null)
		{
			return;
		}
		// Zero is kept as the empty slot when the wave type matches none of the cases 0 to 6.
		this.ast_id = 0;
		this.angle = Random.value * 1.57f;
		this.sangle = (-1f + 2f * Random.value) * 6.28f;
		this.pos.x = (-1f + Random.value * 2f) * 2.5f;
		this.pos.y = (-1f + Random.value * 2f) * 2.5f;
		int wave_type = this._game.get_wave_type();
		if (wave_type == 0)
		{
			this.ast_id = 1;
			if (this.ast_id == this.ast_oxy)
			{
				this.ast_id = 1;
			}
		}
		else
		{
			if (wave_type == 1)
			{
				this.ast_id = 5;
			}
			else
			{
				if (wave_type == 2)
				{
					this.ast_id = 6;
				}
				else
				{
					if (wave_type == 3)
					{
						// Each wave type draws 1 + floor(value * n); for example, value 0.5 with n
						// = 3 gives 2. Any draw equal to the oxygen id is remapped to 1, so only
						// the drop rule below can produce oxygen.
						this.ast_id = 1 + Mathf.FloorToInt(Random.value * 3f);
						if (Random.value > 0.5f)
						{
							this.ast_id = 6;
						}
						if (this.ast_id == this.ast_oxy)
						{
							this.ast_id = 1;
						}
					}
					else
					{
						if (wave_type == 4)
						{
							this.ast_id = 1 + Mathf.FloorToInt(Random.value * 5f);
							if (this.ast_id == this.ast_oxy)
							{
								this.ast_id = 1;
							}
						}
						else
						{
							if (wave_type == 5)
							{
								this.ast_id = 1 + Mathf.FloorToInt(Random.value * 6f);
								if (this.ast_id == this.ast_oxy)
								{
									this.ast_id = 1;
								}
							}
							else
							{
								if (wave_type == 6)
								{
									this.ast_id = 1 + Mathf.FloorToInt(Random.value * 3f);
									if (this.ast_id == this.ast_oxy)
									{
										this.ast_id = 1;
									}
								}
							}
						}
					}
				}
			}
		}
		bool oxygen_drop = false;
		// While oxygen is below 100, asteroids whose id is a multiple of 128 (0, 128, ...) carry
		// oxygen; otherwise only multiples of 256 do. id is not changed here, so the same asteroid
		// qualifies on each respawn.
		if (this._game.get_oxy_count() < 100)
		{
			if ((this.id & 127) == 0)
			{
				oxygen_drop = true;
			}
		}
		else
		{
			if ((this.id & 255) == 0)
			{
				oxygen_drop = true;
			}
		}
		if (this._game.get_status() == 2)
		{
			if (oxygen_drop)
			{
				this.ast_id = this.ast_oxy;
				// Oxygen spawns closer to the centre, within ±0.77, instead of the usual ±2.5.
				this.pos.x = (-1f + Random.value * 2f) * 0.77f;
				this.pos.y = (-1f + Random.value * 2f) * 0.77f;
			}
		}
		if (this.ast_id != this.ast_oxy)
		{
			if (Random.value < 0.025f)
			{
				this.ast_id = this.ast_sat;
			}
		}
		if (this.ast_id != this.ast_oxy)
		{
			// These are two independent rolls. A 25% chance widens the spread to ±7, and a 15%
			// chance widens it to ±14, overriding the first.
			if (Random.value < 0.25f)
			{
				this.pos.x = (-1f + Random.value * 2f) * 14f / 2f;
				this.pos.y = (-1f + Random.value * 2f) * 14f / 2f;
			}
			if (Random.value < 0.15f)
			{
				this.pos.x = (-1f + Random.value * 2f) * 14f;
				this.pos.y = (-1f + Random.value * 2f) * 14f;
			}
		}
		// Wave strength acts as a fill rate: with strength 0.6, about 40% of non-oxygen spawns
		// become empty until their next respawn.
		float value = Random.value;
		if (this.ast_id != this.ast_oxy)
		{
			if (value > this._game.get_wave_strength())
			{
				this.ast_id = 0;
			}
		}
		// Random size factor from 0.7 to 1.7, applied to every sprite except oxygen.
		this.rsz = 0.7f + Random.value * 1f;
	}
	/// <summary>
	/// Caches the game component of the object named "game". If none exists, Start and Update do
	/// nothing.
	/// </summary>
	public virtual void  get_game()
	{
		if (this._game == null)
		{
			GameObject g = GameObject.Find("game");
			if (g != null)
			{
				this._game = (game)g.GetComponent(typeof(game));
			}
		}
	}
	public virtual void  Start()
	{
		this.get_game();
		if (this._game == null)
		{
			return;
		}
		if (Screen.currentResolution.width >= 1024)
		{
			this.renderer.material.mainTexture = (Texture)Resources.Load("asteroids_h", typeof(Texture));
		}
		else
		{
			this.renderer.material.mainTexture = (Texture)Resources.Load("asteroids_l", typeof(Texture));
		}
		this.respawn();
	}
	public virtual void  Update()
	{
		if (this._game == null)
		{
			return;
		}
		if (this._game.get_status() == 2)
		{
			if (this.pause <= 0)
			{
				float matrix_time = this._game.get_matrix_time();
				// At wave speed 1 and matrix time 1, depth drops by 0.08 per second, so going from
				// 1.0 to 0 takes 12.5 s.
				this.pos.z = this.pos.z - Time.deltaTime * this.zspeed * this._game.get_wave_speed() * matrix_time;
				if (this.pos.z <= 0.01f)
				{
					// Adding 1.5 rather than setting it keeps any overshoot below 0.01.
					this.pos.z = this.pos.z + 1.5f;
					this.respawn();
				}
				this.angle += Time.deltaTime / 15f * this.sangle * matrix_time;
			}
			else
			{
				// After a kill, movement freezes until this 0.1 s pause runs out.
				this.pause -= Time.deltaTime;
			}
		}
		// Depth is capped at 1.5 for drawing; asteroids at that depth are hidden below.
		float depth = this.pos.z;
		if (depth > 1.5f)
		{
			depth = 1.5f;
		}
		if (this.ast_id != 0)
		{
			this.transform.localRotation = Quaternion.EulerAngles(0f, 0f, this.angle);
			// Collisions are tested only in the last 0.015 of depth.
			if (depth < 0.015f)
			{
				if (this._game.get_status() == 2)
				{
					Vector3 player_pos = this._game.get_player_pos();
					Vector3 position = this.transform.position;
					// Both z values are zeroed so the distance is measured in the screen plane
					// only.
					position.z = player_pos.z = 0f;
					if (this.ast_id != this.ast_oxy)
					{
						// The near-miss radius (scale / 1.5) is wider than the hit radius (scale /
						// 2), so a close pass can count as near without hitting.
						if (Vector3.Distance(position, player_pos) < this.transform.localScale.x / 1.5f)
						{
							this._game.set_near_time();
						}
					}
					if (this._game.get_invulnerability() <= 0)
					{
						if (Vector3.Distance(position, player_pos) < this.transform.localScale.x / 2f)
						{
							if (this.ast_id == this.ast_oxy)
							{
								this._game.add_oxygen(1);
								this.ast_id = 0;
							}
							else
							{
								this._game.kill(false);
								this.pause = 0.1f;
							}
						}
					}
				}
			}
			// Sheet cell: ast_id 6 gives column 1 and row 1, so offset (0.25, 0); ast_id 1 gives
			// offset (0, 0.5).
			float column = (this.ast_id - 1) % 4f;
			float row = Mathf.FloorToInt((this.ast_id - 1) / 4f);
			float x = column * 0.25f;
			float y = 0.5f * row + 0.5f;
			this.renderer.material.mainTextureScale = new Vector2(0.25f, 0.5f);
			this.renderer.material.mainTextureOffset = new Vector2(x, 1f - y);
			// Size grows as 1/depth: at depth 0.5 with rsz 1, scale is 0.16.
			float scale = 0.08f * (1f / depth) * ((this.ast_id == this.ast_oxy) ? 1 : this.rsz);
			Vector3 localScale = this.transform.localScale;
			localScale.y = scale;
			localScale.x = scale;
			this.transform.localScale = localScale;
			Vector3 localPosition = this.transform.localPosition;
			localPosition.x = this.pos.x * 0.1f * (1f / depth);
			localPosition.y = this.pos.y * 0.1f * (1f / depth);
			localPosition.z = depth * 1800f;
			this.transform.localPosition = localPosition;
		}
		// Empty slots and those at depth 1.5 or more are hidden.
		if (depth >= 1.5f || this.ast_id == 0)
		{
			this.renderer.enabled = false;
		}
		else
		{
			this.renderer.enabled = true;
		}
	}
}
