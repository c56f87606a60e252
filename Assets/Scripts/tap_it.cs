/*
 * Plays a pulse on a child named tap. tap_start sets a timer to one. Each LateUpdate then shrinks
 * the child's x and y scale from 7 to 0 over half a second. Start hides the child by zeroing both
 * scales.
 */
using UnityEngine;

public class tap_it : MonoBehaviour
{
		Vector3 scale, pos;
		
		public virtual void tap_start ()
		{
			
				tap_time = 1.0f;
		}
	
		private Transform tap;
		
		private float tap_time;
		
		public virtual void Start ()
		{
				tap = transform.FindChild ("tap");
				Vector3 sc = tap.transform.localScale;
				sc.y = 0;
				tap.transform.localScale = sc;
				
				sc = tap.transform.localScale;
				sc.x = 0;
				tap.transform.localScale = sc;
	}

		public virtual void LateUpdate ()
		{
				// While paused the pulse keeps its current size.
				if (Time.timeScale <= 0) 
						return;
		
		
		
				if (tap_time > 0) {
						// At 60 fps each frame removes about 0.033, so the pulse lasts about 30
						// frames.
						tap_time -= Time.deltaTime * 2;
						if (tap_time <= 0)
								tap_time = 0;
					
						float v = 7 * (tap_time);
						
						Vector3 sc = tap.transform.localScale;
					
						sc.y = v;
						tap.transform.localScale = sc;
								
						sc = tap.transform.localScale;
						sc.x = v;
						tap.transform.localScale = sc;
				}
		}
}
