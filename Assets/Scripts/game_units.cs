/*
 * Declares two serializable data holders. falling_leaderboard's init allocates parallel arrays of
 * 20 scores, icons and names. wave holds per-wave settings, and its reset zeroes every field.
 */
using System;
using UnityEngine;


[Serializable]
public struct falling_leaderboard
{
	public int[] scores;
	public Texture2D[] icons;
	public string[] names;
	public void  init()
	{
		this.scores = new int[20];
		this.icons = new Texture2D[20];
		this.names = new string[20];
	}
}

[Serializable]
public struct wave
{
	public float speed;
	public int type;
	public float strength;
	public float time;
	public float belt_delay;
	public float belt_speed;
	public int alert;
	public int jump;
	public void  reset()
	{
		this.speed = 0f;
		this.type = 0;
		this.strength = 0f;
		this.time = 0f;
		this.belt_delay = 0f;
		this.belt_speed = 0f;
		this.alert = 0;
		this.jump = 0;
	}
}
