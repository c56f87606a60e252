/*
 * Drives a four-slot oxygen meter from the game's oxygen value. Each slot's oxy alpha is set every
 * frame. Each slot's tap child pops to scale 7 and shrinks back over half a second after
 * add_oxygen. While game status is 2, the attached audio grows louder as oxygen falls below one.
 */
using UnityEngine;

public class oxygen : MonoBehaviour
{
		private float c;
		private Transform[] ox;
		private Transform[] tap;
		private float[] tap_time;

		private game _game;

		public oxygen ()
		{
				c = 2.37f;
		}

		public virtual void Start ()
		{
				GameObject g = GameObject.Find ("game");
				_game = (game)g.GetComponent (typeof(game));
				
				ox = new Transform[4];
				tap = new Transform[4];
				tap_time = new float[4];
			
				// Each child is expected to contain a child named tap; the four arrays take one
				// entry per child, and every tap starts at zero x and y scale so it is hidden.
				for (int i = 0; i< transform.childCount; ++i) {

						tap_time[i] = 0;
			
						ox [i] = transform.GetChild(i);
						tap [i] =  ox[i].transform.FindChild ("tap");
						
						
						Vector3 sc = tap [i].transform.localScale;
						sc.y = 0;
						tap [i].transform.localScale = sc;
						
						sc = tap [i].transform.localScale;
						sc.x = 0;
						tap [i].transform.localScale = sc;
						
				}
		}
	
	
		public virtual void add_oxygen ()
		{
				
				float o = _game.get_oxygen ();
				// The whole part of the oxygen value picks the slot to flash, e.g. 2.6 flashes
				// slot 2.
				int n = Mathf.FloorToInt (o);
				tap_time [n] = 1.0f;
		}
	
		public virtual void Update ()
		{
				float o = _game.get_oxygen ();
				
				if (_game.get_status () == 2) {
						// Volume rises as oxygen drops below one: oxygen 0.3 gives volume 0.7.
						if (o <= 1) 
								audio.volume = 1.0f - o;
						else 
								audio.volume = 0;
				} else {
						audio.volume = 0;
				}			

				// Below one unit the shown value pulses: half the real value plus a sine of
				// amplitude 0.5 at 5 rad/s of real time, so 0.6 swings between -0.2 and 0.8.
				if (o <= 1)
						o = o * 0.5f + Mathf.Sin (Time.realtimeSinceStartup * 5) * 0.5f;
			

				int i;
				
				for (i = 0; i < 4; ++i) {
						
			(((oxy)ox [i].gameObject.GetComponent (typeof(oxy)))).alpha = 0;					
						
						if (tap_time [i] > 0) {
								// The timer falls from 1 to 0 in half a second, so the scale of 7
								// times the timer shrinks from 7 to 0.
								tap_time [i] -= Time.deltaTime * 2;
								if (tap_time [i] <= 0)
										tap_time [i] = 0;
					
								float v = 7 * (tap_time [i]);
								
								Vector3 sc = tap [i].transform.localScale;
															

								sc.y = v;
								tap [i].transform.localScale = sc;
								
								sc = tap [i].transform.localScale;
								sc.x = v;
								tap [i].transform.localScale = sc;
				
						}
				}
					
				
				// A get_alpha of 1 hides the whole meter; 0 leaves it fully shown.
				float alpha = 1 - _game.get_alpha ();
				for (i = 0; i < 4; ++i)
						if (i < Mathf.FloorToInt (o)) {
								(((oxy)ox [i].gameObject.GetComponent (typeof(oxy)))).alpha = 1 * alpha;
				
						} else {
								// Slots below floor(o) are full and the partial slot shows its
								// fraction: o = 2.4 gives slots 0 and 1 full, slot 2 at 0.4, and
								// slot 3 clamped from -0.6 to 0.
								float oo = (o - i) * alpha;
								oo = Mathf.Clamp (oo, 0, 1);
								(((oxy)ox [i].gameObject.GetComponent (typeof(oxy)))).alpha = oo;
			
						}
		}

		

}
