/*
 * Pins HUD children to the screen's side edges once at startup. The bottom-left screen corner is
 * converted to world space, and each named child's local x is set a fixed distance inside the left
 * edge or inside its mirror about x = 0. The y and z of each child are left unchanged.
 */
using UnityEngine;

public class hud_adjust : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
		// a.x is the world x of the left screen edge and -a.x its mirror; e.g. a.x = -6 puts
		// left-side items at x = -5 and right-side items at x = 5.
		Vector3 a = Camera.main.ScreenToWorldPoint(new Vector3(0, 0));
		float x = a.x + 1;
		Vector3 pos;
		
		pos = transform.FindChild("btn_achievements").localPosition;
		pos.x = x;
		transform.FindChild("btn_achievements").localPosition = pos;
		
		x = a.x + 1;
		pos = transform.FindChild("btn_facebook").localPosition;
		pos.x = x;
		transform.FindChild("btn_facebook").localPosition = pos;
			
		x = a.x + 1;
		pos = transform.FindChild("btn_leaderboard").localPosition;
		pos.x = x;
		transform.FindChild("btn_leaderboard").localPosition = pos;
			
		x = a.x + 1;
		pos = transform.FindChild("free_game").localPosition;
		pos.x = x ;
		transform.FindChild("free_game").localPosition = pos;
		
		x = a.x + 1;
		pos = transform.FindChild("btn_pause").localPosition;
		pos.x = x;
		transform.FindChild("btn_pause").localPosition = pos;
		// From here on x is measured from the mirrored side, so these items line up one unit in
		// from the opposite edge.
		x = (-a.x-1);
		pos = transform.FindChild("btn_more_games").localPosition;
		pos.x = x;
		transform.FindChild("btn_more_games").localPosition = pos;
		
		x = (-a.x-1);
		pos = transform.FindChild("btn_shop").localPosition;
		pos.x = x;
		transform.FindChild("btn_shop").localPosition = pos;
		x = (-a.x-1);
		pos = transform.FindChild("btn_restore_shop").localPosition;
		pos.x = x;
		transform.FindChild("btn_restore_shop").localPosition = pos;
		
		x = (-a.x-1);
		pos = transform.FindChild("oxy_stack").localPosition;
		pos.x = x;
		transform.FindChild("oxy_stack").localPosition = pos;
		
		// hud_oxy sits four units in from the mirrored edge, e.g. a.x = -6 gives x = 2, three
		// units further inward than the other right-side items.
		x = (-a.x-4);
		pos = transform.FindChild("hud_oxy").localPosition;
		pos.x = x;
		transform.FindChild("hud_oxy").localPosition = pos;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
