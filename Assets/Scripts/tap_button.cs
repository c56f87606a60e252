/*
 * Makes a sprite act as a button. In LateUpdate it hit-tests a newly started click against a box
 * around its own position. On a hit it sends tap_click with function_id to the parent and plays
 * the shrinking tap pulse. It needs a my_input component on the same object and a child named tap.
 * Locked buttons are drawn grey and half transparent and take no input.
 */
using UnityEngine;

public class tap_button : MonoBehaviour
{
		Vector3 scale, pos;
		
		bool pressed, selected;
		float selected_zoom, inactive_time;
		
		GUIText _text;
		public bool locked;
		
		public int function_id;
		
		my_input input;
		
		Transform tap;
		float tap_time;
		
		// Use this for initialization
		public virtual void Start ()
		{
				tap = transform.FindChild ("tap");
			
				Vector3 sc = tap.transform.localScale;
				sc.y = 0;
				tap.transform.localScale = sc;						
				
				sc = tap.transform.localScale;
				sc.x = 0;
				tap.transform.localScale = sc;
				
		
				input = (my_input)GetComponent (typeof(my_input));			
					
				reset ();
		}
		public virtual void LateUpdate ()
		{
				// While paused nothing here runs, so the pulse freezes and clicks are ignored.
				if (Time.timeScale <= 0)
						return;	
		
		
				Vector3 wp = new Vector3 ();
		
		
			
		
				Vector2 v;
				if (tap_time > 0) {
						tap_time -= Time.deltaTime * 2;
						if (tap_time <= 0)
								tap_time = 0;
					
						float v1 = 7 * (tap_time);
						
						Vector3 sc = tap.transform.localScale;
					
						sc.y = v1;
						tap.transform.localScale = sc;
								
						sc = tap.transform.localScale;
						sc.x = v1;
						tap.transform.localScale = sc;
				}
		
				// The colour is rewritten every frame, so a change to locked shows on the next
				// frame.
				if (locked)
						renderer.material.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
				else	
						renderer.material.color = new Color (1, 1, 1, 1);
		
				if (locked)
						return;
				if (selected)
						
						return;
			
				if (input.get_click ()) {
						// A click counts only on the frame the press begins, because pressed stays
						// true while held. inactive_time must also have run down, and it only does
						// so on frames with no click.
						if (inactive_time <= 0)
								if (!pressed) {
					
										v = input.get_click_pos ();
					
										// The click is turned into world space and then made
										// relative to the button's centre.
										wp = (Camera.main.ScreenToWorldPoint (new Vector3 (v.x, v.y, 0)));
										wp.x = wp.x - transform.position.x;
										wp.y = wp.y - transform.position.y;
				 
										Vector2 pos1 = new Vector2 ();
										// Half-extents of the hit box are the local scale divided
										// by 1.5, times the parent's scale; scale 3 under a parent
										// of scale 1 accepts clicks within 2 units each way.
										pos1.x = Mathf.Abs (transform.localScale.x / 1.5f);
										pos1.y = Mathf.Abs (transform.localScale.y / 1.5f);
					
										if (transform.parent != null) {
												pos1.x = pos1.x * transform.parent.localScale.x;
												pos1.y = pos1.y * transform.parent.localScale.y;
										}
					
										if (Mathf.Abs (wp.x) < pos1.x && Mathf.Abs (wp.y) < pos1.y) {
												selected = true;
												// The press goes to the parent, if any;
												// selected then blocks further presses until reset.
												if (transform.parent != null) {
														transform.parent.gameObject.SendMessage ("tap_click", function_id);
												}
												// reset clears selected again right away, so repeats
												// are held off by pressed and by the inactive_time
												// set next, not by selected.
												reset ();
												// After a hit, 0.25 s of released frames must pass
												// before another press can register.
												inactive_time = 0.25f;
												selected_zoom = 0;
												tap_time = 1;
										}
					
					
					
					
										pressed = true;
								}
				} else {
						pressed = false;
						
						inactive_time -= Time.deltaTime;
				}

		}

		public virtual void reset ()
		{
				selected = false;
				pressed = false;
				selected_zoom = 0;
				
				// After Start or reset, 0.025 s of released frames must pass before a press
				// counts.
				inactive_time = 0.025f;
		}
}
