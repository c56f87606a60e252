using UnityEngine;

/// <summary>
/// Forwards button events to the object named "game" by message name.
/// </summary>
public class reply_button_click : MonoBehaviour
{
	private GameObject _game;
	
	public  reply_button_click ()
	{
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		GameObject g = GameObject.Find ("game");
		_game = g;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}

	public virtual void button_click (int[] fn)
	{
		// The message is delivered only if a component on that object has a matching method.
		_game.SendMessage ("button_click", fn);
	}

	public virtual void tap_click (int fn)
	{
		_game.SendMessage ("button_click", new int[] {fn, 0});
	}
}
