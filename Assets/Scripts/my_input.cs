/*
 * Puts mouse and touch input behind one interface. On desktop and editor platforms a click is a
 * held mouse button at the cursor; elsewhere a click is exactly one touch, and the last touch
 * point is remembered. Shakes are found by adding up time spent above an acceleration threshold.
 */
using UnityEngine;

public class my_input : MonoBehaviour
{
		
		private float click_time;
		private float last_click_time;
		private bool mdw;
		private Vector2 last_touch;

		private float shaking_time;
		
		public virtual bool get_click ()
		{
				return get_click (0);
		}
		
		public virtual bool get_click (int btn)
		{
		
		
				if (Application.platform == RuntimePlatform.OSXEditor ||
						Application.platform == RuntimePlatform.OSXPlayer ||

						Application.platform == RuntimePlatform.WindowsPlayer ||

						Application.platform == RuntimePlatform.WindowsEditor ||
						Application.platform == RuntimePlatform.WindowsWebPlayer) {
					return Input.GetMouseButton (btn);
					
				} else {
						// Two or more simultaneous touches count as no click.
						return Input.touchCount == 1; 
					
				}
				
		}
		
		public virtual Vector2 get_click_pos ()
		{
				if (Application.platform == RuntimePlatform.OSXEditor ||
						Application.platform == RuntimePlatform.OSXPlayer ||

						Application.platform == RuntimePlatform.WindowsPlayer ||

						Application.platform == RuntimePlatform.WindowsEditor ||
						Application.platform == RuntimePlatform.WindowsWebPlayer) {
					
					return new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				} else {
						
						// When no finger is down the previous touch position is kept, so polling
						// after release still returns the last point; before any touch it is the
						// zero vector.
						if (Input.touchCount > 0) 
								last_touch = new Vector2 (Input.touches [0].position.x, Input.touches [0].position.y);
						
						return last_touch;
				}
		}
	
		public virtual bool check_shake ()
		{
				// Squared length is compared, so the threshold on acceleration length is about
				// 1.07 (the square root of 1.15).
				if (Input.acceleration.sqrMagnitude > 1.15f) {
						shaking_time += Time.deltaTime;
						// Needs more than 0.125 s of added strong motion; at 60 fps eight strong
						// frames (about 0.133 s) report one shake and reset the counter.
						if (shaking_time > 0.125f) {
								shaking_time = 0;
								
								return (true);
						}
				} else {
						// Calm frames drain the counter so brief jolts separated by rest do not
						// add up; it can end slightly below zero.
						if (shaking_time > 0)
								shaking_time -= Time.deltaTime;
				}
				
				return (false);
		}
	
}
