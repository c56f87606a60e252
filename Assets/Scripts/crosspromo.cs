/*
 * Shows a promo image that fades, grows and spins in over about a second, then opens its link or
 * closes on the next click. show_up picks the image and Android URL, and Update animates through
 * prepare_frame and polls the my_input component found in Start.
 */
using UnityEngine;

public class crosspromo : MonoBehaviour {
	public Texture[] textures;
	public string[] android_urls;
	public string[] ios_urls;
	
	my_input input_class;
	
	float enter;
	public float size=9f;
	string url=string.Empty;
	
	int index;
	
	GameObject _game;
	
	void Start() { 
		_game=GameObject.Find("game");
		input_class=GetComponent<my_input>();
	}

	public void show_up(int v) {
		
		// Wraps the index into range, so 7 with 5 textures gives 2.
		v%=textures.Length;
		index=v;
		renderer.material.mainTexture=textures[v];
		enter=0;
		url=android_urls[v];
		renderer.enabled=true;
		prepare_frame();
		_game=GameObject.Find("game");
		_game.BroadcastMessage("log_event","show promo "+(index+1));
		
	}
	
	void Update() {

		prepare_frame();

		if(enter<1)enter+=Time.deltaTime;else enter=1;
		
		Vector2 click_pos=input_class.get_click_pos();
		Vector3 click_pos_world=Camera.main.ScreenToWorldPoint(new Vector3(click_pos.x,click_pos.y,0));
		
		// Any click after the intro closes the promo. A click inside the square opens the URL
		// unless it lands in the top-right corner beyond 85% of the half-size.
		if(enter>=1&&input_class.get_click(0)) 
						{
						if(Mathf.Abs(click_pos_world.x)<size/2&&Mathf.Abs(click_pos_world.y)<size/2)
							{
							if(click_pos_world.x<size/2*0.85f || click_pos_world.y<size/2*0.85f)
								{
								Application.OpenURL(url);
								_game.BroadcastMessage("log_event","clicked promo "+(index+1));
								 Debug.Log("inside");
								}
							}
						_game.BroadcastMessage("crosspromo_off");
						Destroy(gameObject);
						}
		}
	
	private void prepare_frame(){
		 renderer.material.color=new Color(1,1,1,enter);
		 transform.localScale=new Vector3(enter*size,enter*size,1);
		 transform.localRotation=Quaternion.Euler(new Vector3(0,0,Mathf.SmoothStep(0,1,enter)*360));
	}
}
