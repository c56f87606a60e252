/*
 * Runs an endless survival game together with its menu, store and ad rotation from one
 * MonoBehaviour, where the integer status picks what Update does each frame: 0 is the menu, 1 the
 * tutorial, 2 active play, 3 the death animation, and 4 and 10 are holding values while a continue
 * screen, a video or a quit is pending. Start loads saved progress and the wave script, caches
 * scene children and spawns the asteroid field. Update first plays a six-second splash, then
 * drives camera shake, the slow-motion shockwave and the per-status logic, handing active play to
 * game_loop. Play burns oxygen over time, refilling from a persistent stack of units, and ends in
 * kill, which saves the high score and leads to either the continue overlay or reset_game. Store,
 * leaderboard and ad work is sent out with BroadcastMessage to components on this object and its
 * children, whose callbacks (purchased, store_loaded, interstitial_shown, the video availability
 * methods) come back here and update the shared flags.
 */
#pragma warning disable 1591

[System.Serializable]
public class game : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static string purchase_sku;
	
	[System.NonSerialized]
	public static UnityEngine.GameObject purchase_query_caller;
	
	[System.NonSerialized]
	public static UnityEngine.GameObject purchase_caller;
	
	/// <summary>
	/// Set true by _purchase while a store request is outstanding, and cleared by every store
	/// callback and by reset_game; while it is true the menu ignores both Escape and tap-to-start.
	/// </summary>
	[System.NonSerialized]
	public static bool purchase_wait;
	
	[System.NonSerialized]
	public static bool _store_failed;
	
	/// <summary>
	/// Set once store_loaded has run; store_failed sets the companion flag above instead.
	/// </summary>
	[System.NonSerialized]
	public static bool _store_loaded;
	
	/// <summary>
	/// Length of the splash fade in seconds; while it is positive, Update runs only the fade and
	/// returns before any other logic.
	/// </summary>
	private float loading_time = 6;
	
	private bool is_vungle_video_available;
	
	private bool crosspromo_active;
	
	private int crosspromo_index;
	
	private bool heyzap_video_credit_available;
	
	/// <summary>
	/// Holds the two flags passed to video_credit_available; if either is true, video slot 1 is
	/// marked available.
	/// </summary>
	private System.Collections.Generic.List<bool> adcolony_video_available = new System.Collections.Generic.List<bool>(new bool[] {false,false});
	
	private bool adcolony_cvideo_available;
	
	/// <summary>
	/// Position 0..5 in the fullscreen_ad rotation, advanced modulo 6 after each call that gets
	/// past its early return; interstitial_shown rewinds it to 2 or 3, and the booked-video path at
	/// the end of a death sets it to 0.
	/// </summary>
	private int interstial_alternate;
	
	/// <summary>
	/// Its low bit decides where interstitial_shown restarts the rotation: starting from 1, the
	/// first call gives 2 + 1 = 3, the next 2 + 0 = 2, and so on alternately.
	/// </summary>
	private int alternate_pause = 1;
	
	/// <summary>
	/// Read from the "first" preference; 0 means nothing has been saved yet, and load_game then
	/// writes the default values.
	/// </summary>
	private int first_time;
	
	private bool shop_open;
	
	private bool continue_open;
	
	private UnityEngine.Transform logo;
	
	/// <summary>
	/// Has five slots, but Start fills only the first two, from the children named earth1 and
	/// earth2.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.Transform> earth = new System.Collections.Generic.List<UnityEngine.Transform>(new UnityEngine.Transform[] {null,null,null,null,null});
	
	private UnityEngine.Transform _earth;
	
	private UnityEngine.Transform space;
	
	private bool video_spent;
	
	private bool quitted;
	
	/// <summary>
	/// Seconds during which tap-to-start is ignored. It is set when an overlay closes, a crosspromo
	/// closes or an ad is shown, so the touch that caused it cannot start a run at once.
	/// </summary>
	private float lock_time = 1;
	
	private float pressure_time;
	
	private float wait_tap_time;
	
	private float tutorial_enter;
	
	/// <summary>
	/// While true, a fresh start (not a continue) goes through the tutorial status 1 before play.
	/// </summary>
	private bool first_enter = true;
	
	/// <summary>
	/// Menu fade factor for the high score, meters and tap prompt; reset_game sets it to 1, and the
	/// menu lowers it to 0 over eight seconds.
	/// </summary>
	private float hiscore_fade = 1;
	
	/// <summary>
	/// Progress 0..1 of the background station's flyby, advanced by deltaTime/64, so one pass takes
	/// about 64 seconds.
	/// </summary>
	private float station_go;
	
	/// <summary>
	/// Picks one of four flyby paths; it steps modulo 4 after each pass and on every reset_game.
	/// </summary>
	private int station_mode = 3;
	
	private float station_wait = 2;
	
	/// <summary>
	/// Slow-motion amount: 1 right after a tap boost or a continue, decaying to 0 over about six
	/// seconds. It drives the shockwave sprite and get_matrix_time.
	/// </summary>
	private float matrix_time = 1;
	
	private bool book_escape;
	
	/// <summary>
	/// Height value for the earth backdrop. At 0.9 the backdrop sits at its resting height and
	/// lower values raise it; play lowers the value and the menu slowly brings it back.
	/// </summary>
	private float earth_offset;
	
	private UnityEngine.Transform free_game;
	
	/// <summary>
	/// Set when a free continue is taken through the video button. When the next death animation
	/// ends, Update then plays the continue video instead of showing the continue screen;
	/// interstitial_shown clears it.
	/// </summary>
	private bool book_video;
	
	/// <summary>
	/// Availability of video slots 0, 1 and 2, each set to 1 or 0 by the matching availability
	/// callback. The fourth entry is never read in this class.
	/// </summary>
	private System.Collections.Generic.List<int> video_mask = new System.Collections.Generic.List<int>(new int[] {0,0,0,0});
	
	/// <summary>
	/// Slot to try first when picking a video. After each pick it moves past the chosen slot, so
	/// the providers take turns.
	/// </summary>
	private int video_rotation;
	
	private int tap_count;
	
	private wave[] waves;
	
	private bool pressed;
	
	/// <summary>
	/// Countdown to Application.Quit after Escape in the menu; it only runs while no crosspromo is
	/// open.
	/// </summary>
	private float quit;
	
	private bool on_button;
	
	private UnityEngine.TextMesh h_meters;
	
	private UnityEngine.TextMesh h_count;
	
	private UnityEngine.TextMesh tapstart;
	
	private UnityEngine.TextMesh wave;
	
	/// <summary>
	/// Persisted flag; a nonzero value skips interstitial loading, banners, fullscreen ads and the
	/// video check in reset_game.
	/// </summary>
	private int no_ads;
	
	private UnityEngine.TextMesh hiscore;
	
	private UnityEngine.Transform hiscoretable;
	
	private UnityEngine.Transform shuttle;
	
	private UnityEngine.Transform sboom;
	
	private UnityEngine.Transform station;
	
	private UnityEngine.Transform glass;
	
	private UnityEngine.Transform player;
	
	private System.Collections.Generic.List<UnityEngine.Transform> player_flares = new System.Collections.Generic.List<UnityEngine.Transform>(new UnityEngine.Transform[] {null,null,null,null});
	
	/// <summary>
	/// Sprite-sheet frame counter for the player, kept in 0..40 by game_loop; the large start value
	/// is folded into that range by the first modulo.
	/// </summary>
	private float frame = 999999;
	
	/// <summary>
	/// Persistent stack of oxygen units. One unit is spent per refill and per tap boost, ten per
	/// paid continue, and the count is saved in PlayerPrefs.
	/// </summary>
	private int oxy_count = 10;
	
	public UnityEngine.AudioClip oxy_consume_sound;
	
	public UnityEngine.AudioClip oxy_sound;
	
	public UnityEngine.AudioClip sboom_sound;
	
	public UnityEngine.AudioClip incoming_sound;
	
	public UnityEngine.AudioClip click_sound;
	
	private int hi_score = 2000;
	
	/// <summary>
	/// Strength of the fast camera jitter; set_near_time sets it to 1, and Update lowers it by 1
	/// per second.
	/// </summary>
	private float near_time = 1;
	
	/// <summary>
	/// Scale of the camera wobble; it rises toward 1 during play and falls toward 0 in the menu and
	/// during death.
	/// </summary>
	private float pathos;
	
	private UnityEngine.Transform shop;
	
	private UnityEngine.Transform cont;
	
	private int ad_counter = 2;
	
	private int video_counter = 3;
	
	/// <summary>
	/// dietime runs from 0 to 1 during the flicker and glass fade of a death, then endtime runs
	/// from 0 to 1 while the menu text fades back in.
	/// </summary>
	private float dietime;
	
	private float endtime;
	
	/// <summary>
	/// Entry fade that starts at 1 on each start and falls to 0 over two seconds. It is returned as
	/// invulnerability, enlarges the player and blocks input until it drops to 0.25.
	/// </summary>
	private float enter = 1;
	
	private float plr_angle;
	
	private UnityEngine.Vector3 player_pos;
	
	private UnityEngine.Vector2 drag_offset;
	
	private UnityEngine.Vector2 pos_start;
	
	private UnityEngine.Vector3 w_screen_size;
	
	private bool dragging;
	
	private float limit_left = -5;
	
	private float limit_right = 5;
	
	private float limit_top = 3;
	
	private float limit_bottom = -3;
	
	/// <summary>
	/// Target position the player eases toward, and the SmoothDamp velocity state for that easing.
	/// </summary>
	private UnityEngine.Vector3 dest_pos;
	
	private UnityEngine.Vector3 dest_vel;
	
	private UnityEngine.Vector2 cam_offset;
	
	private UnityEngine.Vector2 cam_speed;
	
	private UnityEngine.Vector2 center_acceleration;
	
	public UnityEngine.Transform hitable_prefab;
	
	private UnityEngine.Transform[] asteroids;
	
	public UnityEngine.Transform asteroid_prefab;
	
	/// <summary>
	/// Because this is a float, 10 / num_asteroids is a fractional spacing (about 0.0208 for 480)
	/// and not an integer division that would give zero.
	/// </summary>
	private float num_asteroids;
	
	private UnityEngine.Transform ast;
	
	private UnityEngine.Transform belts;
	
	public UnityEngine.Transform belt_prefab;
	
	private UnityEngine.Transform oxy_stack;
	
	private my_input input;
	
	/// <summary>
	/// Menu pulse for the logo and the prompt, running from 0.6 to 1.0 on a sine at 5 rad/s.
	/// </summary>
	private float alpha = 1;
	
	private float wave_strength = 1;
	
	public int wave_type_influence = 7;
	
	private int wave_type;
	
	private float wave_time;
	
	/// <summary>
	/// Time left for the INCOMING WAVE label, 1.5 s when set; game_loop turns it into alpha through
	/// sin(t·5π), so the label blinks.
	/// </summary>
	private float wave_new_time;
	
	private float wave_duration = 5;
	
	/// <summary>
	/// Delay before wave timing begins; it starts at 1 and is only ever counted down.
	/// </summary>
	private float wave_wait = 1;
	
	/// <summary>
	/// Current index into waves, advanced modulo waves.Length or redirected by a wave's jump entry.
	/// </summary>
	private int wave_count;
	
	private int wave_counter;
	
	private float wave_speed_dest;
	
	private float wave_strength_dest;
	
	private float wave_speed_acc;
	
	private float wave_strength_acc;
	
	private float wave_speed = 2;
	
	private float wave_angle;
	
	private float wave_angle_vel;
	
	private int status;
	
	private float ad_time;
	
	private float ad_load_time;
	
	public UnityEngine.Transform crosspromo_prefab;
	
	private bool _interstitial_loaded;
	
	private float meters;
	
	private float oxygen_value;
	
	/// <summary>
	/// Oxygen at the start of a run. Drained at 0.3 per second it lasts about 13.3 s before the
	/// first unit is taken from the stack.
	/// </summary>
	private float max_oxygen = 3.99f;
	
	/// <summary>
	/// Store product identifiers, registered with the store in Start and compared against in every
	/// purchase callback.
	/// </summary>
	private string sku_100 = "ox100";
	
	private string sku_200 = "ox200";
	
	private string sku_500 = "ox500";
	
	private string sku_noads = "noads";
	
	/// <summary>
	/// Distance at the start of the current frame, so check_achievements can tell that a threshold
	/// was crossed during this frame.
	/// </summary>
	private float old_meters;
	
	private int rank;
	
	public UnityEngine.AudioClip snd_death;
	
	/// <summary>
	/// Store callback: only ends the pending wait so the menu accepts input again.
	/// </summary>
	public virtual void restore_failed()
	{
		purchase_wait = false;
	}
	
	public virtual void store_failed()
	{
		// Ends any pending request and records the failure in the static flag.
		purchase_wait = false;
		_store_failed = true;
	}
	
	public virtual void music_stop()
	{
		// Uses this object's AudioSource; play_cont_video stops it for one video slot, and
		// interstitial_shown starts it again.
		this.audio.Stop();
	}
	
	public virtual void music_play()
	{
		this.audio.Play();
	}
	
	public virtual void set_sc_rank(int rnk)
	{
		rank = rnk;
	}
	
	public virtual void store_loaded()
	{
		// Once the store is ready, it is asked about each of the four products; owned ones come
		// back through purchased_true.
		purchase_wait = false;
		this.BroadcastMessage("is_purchased", sku_noads);
		this.BroadcastMessage("is_purchased", sku_100);
		this.BroadcastMessage("is_purchased", sku_200);
		this.BroadcastMessage("is_purchased", sku_500);
		UnityEngine.Debug.Log("Store Loaded");
		_store_loaded = true;
	}
	
	public virtual void purchased_true(string sku)
	{
		UnityEngine.Debug.Log(("found item purchased " + sku));
		// Packs that are still owned are sent to consume; this method adds no oxygen itself, that
		// happens only in purchased.
		if (sku == sku_100)
		{
			this.BroadcastMessage("consume", sku_100);
		}
		else if (sku == sku_200)
		{
			this.BroadcastMessage("consume", sku_200);
		}
		else if (sku == sku_500)
		{
			this.BroadcastMessage("consume", sku_500);
		}
		else if (sku == sku_noads)
		{
			// Restores the no-ads state on this device but does not save it; purchased saves it.
			no_ads = 1;
			shop.transform.FindChild("btn_noads").gameObject.SetActive(false);
			this.BroadcastMessage("banner_off");
		}
	}
	
	public virtual void purchased_false(string sku)
	{
		purchase_wait = false;
	}
	
	public virtual void purchased(string sku)
	{
		purchase_wait = false;
		// Each oxygen pack adds its count and saves at once, so a purchase survives a crash before
		// the next kill.
		if (sku == sku_100)
		{
			oxy_count = oxy_count + 100;
			save_game();
			this.audio.PlayOneShot(oxy_sound);
		}
		else if (sku == sku_200)
		{
			oxy_count = oxy_count + 200;
			save_game();
			this.audio.PlayOneShot(oxy_sound);
		}
		else if (sku == sku_500)
		{
			oxy_count = oxy_count + 500;
			save_game();
			this.audio.PlayOneShot(oxy_sound);
		}
		else if (sku == sku_noads)
		{
			no_ads = 1;
			this.BroadcastMessage("banner_off");
			shop.transform.FindChild("btn_noads").gameObject.SetActive(false);
			save_game();
			this.audio.PlayOneShot(oxy_sound);
		}
		// The continue-by-oxygen button needs 10 units, the same amount that button case 5 spends.
		if (oxy_count >= 10)
		{
			((floating_button) cont.transform.FindChild("btn_contplay").gameObject.GetComponent(typeof(floating_button))).locked = false;
		}
		else
		{
			((floating_button) cont.transform.FindChild("btn_contplay").gameObject.GetComponent(typeof(floating_button))).locked = true;
		}
	}
	
	public virtual void purchase_failed()
	{
		purchase_wait = false;
	}
	
	public virtual void load_game()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install first_time is 0
		// and the defaults below are used: 20 units and a high score of 2000.
		first_time = UnityEngine.PlayerPrefs.GetInt("first");
		if (first_time == 0)
		{
			hi_score = 2000;
			oxy_count = 20;
			no_ads = 0;
			first_time = 1;
			UnityEngine.PlayerPrefs.SetInt("first", first_time);
			// Saves at once so the next launch takes the load branch.
			save_game();
		}
		else
		{
			no_ads = UnityEngine.PlayerPrefs.GetInt("noads");
			hi_score = UnityEngine.PlayerPrefs.GetInt("hisc");
			oxy_count = UnityEngine.PlayerPrefs.GetInt("oxy");
		}
	}
	
	public virtual void save_game()
	{
		UnityEngine.PlayerPrefs.SetInt("noads", no_ads);
		UnityEngine.PlayerPrefs.SetInt("hisc", hi_score);
		UnityEngine.PlayerPrefs.SetInt("oxy", oxy_count);
		// Flushes the three keys to disk instead of waiting for the application to exit.
		UnityEngine.PlayerPrefs.Save();
	}
	
	public virtual void _purchase(string sku, bool cns)
	{
		// The flag is set before the broadcast, so it stays true until one of the store callbacks
		// clears it. Every caller in this class passes true, so all four products go through the
		// consumable message.
		purchase_wait = true;
		if (!cns)
		{
			this.BroadcastMessage("purchase", sku);
		}
		else
		{
			this.BroadcastMessage("purchase_consumable", sku);
		}
	}
	
	public virtual float get_matrix_time()
	{
		// Maps slow motion to a time factor: matrix_time 1 gives 0.25, 0.5 gives 0.25 + 0.75·0.5 =
		// 0.625, and 0 gives full speed 1. wave_manager scales the wave rotation by it.
		return (float) (0.25 + 0.75 * UnityEngine.Mathf.SmoothStep(0, 1, 1 - matrix_time));
	}
	
	public virtual void set_near_time()
	{
		near_time = 1;
	}
	
	public virtual float get_invulnerability()
	{
		return enter;
	}
	
	public virtual float get_oxygen()
	{
		return oxygen_value;
	}
	
	public virtual int get_oxy_count()
	{
		return oxy_count;
	}
	
	public virtual void add_oxygen(float o)
	{
		// The sum is cast to int, so fractions are dropped: adding 2.7 to 10 leaves 12. The
		// stack's tap animation plays and the new count is saved.
		oxy_count = ((int) (oxy_count + o));
		((tap_it) oxy_stack.gameObject.GetComponent(typeof(tap_it))).tap_start();
		save_game();
		this.audio.PlayOneShot(oxy_sound);
	}
	
	public virtual int get_wave_type()
	{
		return wave_type;
	}
	
	public virtual float get_wave_strength()
	{
		return wave_strength;
	}
	
	public virtual float get_wave_speed()
	{
		return wave_speed;
	}
	
	public virtual float get_wave_angle()
	{
		return wave_angle;
	}
	
	public virtual void Start()
	{
		// Rebuilds the lists in case serialized values replaced the field initializers.
		video_mask = new System.Collections.Generic.List<int>(new int[] {0,0,0,0});
		earth = new System.Collections.Generic.List<UnityEngine.Transform>(new UnityEngine.Transform[] {null,null,null,null,null});
		// World point of the screen's bottom-left corner; its absolute x and y later set the
		// radius of the shuttle's circular path.
		w_screen_size = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 0));
		_interstitial_loaded = false;
		num_asteroids = 0;
		// Loading must come first because the high score check, the UI text and the no-ads
		// branches below all read the loaded values. read_script must fill waves before any
		// start_game, since wave_assign indexes it.
		load_game();
		read_script();
		if (no_ads == 0)
		{
			this.BroadcastMessage("load_chartboost_interstitial");
		}
		// A stored high score of zero or below falls back to 2000.
		if (hi_score <= 0)
		{
			hi_score = 2000;
		}
		input = (my_input) this.GetComponent(typeof(my_input));
		shop = this.transform.FindChild("shop");
		shop_open = false;
		shop.gameObject.SetActive(false);
		cont = this.transform.FindChild("continue");
		continue_open = false;
		cont.gameObject.SetActive(false);
		ast = this.transform.FindChild("asteroids");
		belts = this.transform.FindChild("belts");
		glass = this.transform.FindChild("glass");
		tapstart = (UnityEngine.TextMesh) this.transform.FindChild("tap_start").gameObject.GetComponent(typeof(UnityEngine.TextMesh));
		wave = (UnityEngine.TextMesh) UnityEngine.Camera.main.transform.FindChild("wave").gameObject.GetComponent(typeof(UnityEngine.TextMesh));
		hiscore = (UnityEngine.TextMesh) UnityEngine.Camera.main.transform.FindChild("hiscore").gameObject.GetComponent(typeof(UnityEngine.TextMesh));
		h_meters = (UnityEngine.TextMesh) UnityEngine.Camera.main.transform.FindChild("meters").gameObject.GetComponent(typeof(UnityEngine.TextMesh));
		UnityEngine.Camera.main.transform.FindChild("btn_restore_shop").gameObject.SetActive(false);
		free_game = UnityEngine.Camera.main.transform.FindChild("free_game");
		free_game.gameObject.SetActive(false);
		h_count = (UnityEngine.TextMesh) UnityEngine.Camera.main.transform.FindChild("oxy_count").gameObject.GetComponent(typeof(UnityEngine.TextMesh));
		logo = UnityEngine.Camera.main.transform.FindChild("logo");
		{
			// Only earth1 and earth2 are looked up; the rest of the five slots stay null.
			int i = 0;
			_earth = this.transform.FindChild("earth");
			for (i = 0; i < 2; i++)
			{
				{
					string n = ("earth" + (i + 1));
					earth[i] = _earth.transform.FindChild(n);
				}
			}
		}
		space = this.transform.FindChild("space");
		shuttle = this.transform.FindChild("shuttle");
		sboom = this.transform.FindChild("sboom");
		station = this.transform.FindChild("station");
		player = this.transform.FindChild("player");
		player_pos = new UnityEngine.Vector3(0, 0, 0);
		oxy_stack = UnityEngine.Camera.main.transform.FindChild("oxy_stack");
		player_flares = new System.Collections.Generic.List<UnityEngine.Transform>(new UnityEngine.Transform[] {null,null,null,null});
		player_flares[0] = player.transform.FindChild("pf0");
		player_flares[1] = player.transform.FindChild("pf1");
		player_flares[2] = player.transform.FindChild("pf2");
		player_flares[3] = player.transform.FindChild("pf3");
		UnityEngine.Camera.main.transform.FindChild("tutorial").gameObject.SetActive(false);
		// close_shop also turns buttons and HUD on, which the end of Start turns off again for the
		// splash.
		close_shop();
		// Picks the high- or low-resolution star and earth textures by the display width, with
		// 1024 pixels as the cutoff.
		if (UnityEngine.Screen.currentResolution.width >= 1024)
		{
			space.renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("stars_h", typeof(UnityEngine.Texture));
			earth[0].renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("earth_h1", typeof(UnityEngine.Texture));
			earth[1].renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("earth_h2", typeof(UnityEngine.Texture));
		}
		else
		{
			space.renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("stars_l", typeof(UnityEngine.Texture));
			earth[0].renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("earth_l1", typeof(UnityEngine.Texture));
			earth[1].renderer.material.mainTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("earth_l2", typeof(UnityEngine.Texture));
		}
		hiscoretable = UnityEngine.Camera.main.transform.FindChild("hiscore_table");
		dest_pos = player_pos;
		// Parks the player at (100, 100), away from play, and makes it and the shuttle fully
		// transparent until a run starts.
		player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, 100, player.transform.localPosition.z);
		player.transform.localPosition = new UnityEngine.Vector3(100, player.transform.localPosition.y, player.transform.localPosition.z);
		earth_offset = 0.9f;
		player.renderer.material.color = new UnityEngine.Color(player.renderer.material.color.r, player.renderer.material.color.g, player.renderer.material.color.b, 0);
		shuttle.renderer.material.color = new UnityEngine.Color(shuttle.renderer.material.color.r, shuttle.renderer.material.color.g, shuttle.renderer.material.color.b, 0);
		tapstart.gameObject.SetActive(true);
		glass.gameObject.SetActive(false);
		tapstart.color = new UnityEngine.Color(tapstart.color.r, tapstart.color.g, tapstart.color.b, 0);
		this.wave.color = new UnityEngine.Color(this.wave.color.r, this.wave.color.g, this.wave.color.b, 0);
		h_meters.color = new UnityEngine.Color(h_meters.color.r, h_meters.color.g, h_meters.color.b, 0);
		h_meters.gameObject.SetActive(false);
		// Spawns 480 asteroids spread in depth: z = 1 + i·(10/480) + 0.05, so asteroid 0 sits at
		// 1.05 and asteroid 479 at about 11.03. start_game applies the same spacing on each fresh
		// run.
		num_asteroids = 480;
		asteroids = new UnityEngine.Transform[((int) num_asteroids)];
		{
			float i = 0;
			for (i = 0; i < num_asteroids; i++)
			{
				asteroids[(int) i] = (UnityEngine.Transform) UnityEngine.Object.Instantiate(asteroid_prefab, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
				asteroids[(int) i].parent = ast;
				((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).pos.z = ((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).save_zworld = 1 + i * (10 / num_asteroids) + 0.05f;
				((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).id = (int) i;
			}
		}
		player.audio.Stop();
		hiscore.text = "HI SCORE: " + hi_score + "m";
		UnityEngine.Vector3 w = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 0));
		// Puts the unit counter 1 unit in from the right edge, using the mirrored x of the
		// bottom-left corner.
		h_count.transform.localPosition = new UnityEngine.Vector3(-w.x - 1, h_count.transform.localPosition.y, h_count.transform.localPosition.z);
		// Products are registered before init_store is sent, so the store starts with all four
		// known.
		this.BroadcastMessage("addProduct", sku_noads);
		this.BroadcastMessage("addProduct", sku_100);
		this.BroadcastMessage("addProduct", sku_200);
		this.BroadcastMessage("addProduct", sku_500);
		this.BroadcastMessage("init_store");
		// reset_game sets up the menu, and the controls are then hidden for the splash; Update
		// turns them back on when loading_time runs out.
		reset_game();
		UnityEngine.Camera.main.transform.FindChild("btn_pause").gameObject.SetActive(false);
		buttons_off();
		hud_off();
		hiscoretable.gameObject.BroadcastMessage("pause");
		oxy_stack.gameObject.SetActive(false);
		h_count.gameObject.SetActive(false);
	}
	
	public virtual float get_alpha()
	{
		// Sum of the entry fade and the death-end fade, for components that read a single alpha.
		return enter + endtime;
	}
	
	public virtual int get_status()
	{
		return status;
	}
	
	public virtual void interstitial_loaded()
	{
		_interstitial_loaded = true;
	}
	
	public virtual void continue_game()
	{
		log_event("continue");
		// A continue always starts with at least 5 units in the stack, whatever the way it was
		// paid for.
		if (oxy_count < 5)
		{
			oxy_count = 5;
		}
		close_shop();
		continue_off();
		// Passing true keeps distance, waves, asteroids and the earth height, and sets slow motion
		// to 1.
		start_game(true);
	}
	
	public virtual void reset_game()
	{
		// Returns the game to the menu: asks for the leaderboard, hides the pause button and play
		// objects, and sets status 0.
		this.BroadcastMessage("LoadGlobalLeaderBoard");
		UnityEngine.Camera.main.transform.FindChild("btn_pause").gameObject.SetActive(false);
		book_escape = false;
		glass.gameObject.SetActive(false);
		if (no_ads == 0)
		{
			video_availability();
		}
		tapstart.gameObject.SetActive(true);
		// Sets z to 0 locally and in world space, then lifts the table to y 1000 before reset_pos
		// lets it move back in.
		hiscoretable.transform.localPosition = new UnityEngine.Vector3(hiscoretable.transform.localPosition.x, hiscoretable.transform.localPosition.y, 0);
		hiscoretable.transform.position = new UnityEngine.Vector3(hiscoretable.transform.position.x, hiscoretable.transform.position.y, 0);
		hiscoretable.transform.position = new UnityEngine.Vector3(hiscoretable.transform.position.x, 1000, hiscoretable.transform.position.z);
		hiscoretable.gameObject.BroadcastMessage("reset_pos");
		// Clears slow motion, so the shockwave sprite is off in the menu.
		matrix_time = 0;
		hiscore_fade = 1;
		status = 0;
		purchase_wait = false;
		player.gameObject.SetActive(false);
		station_go = 0;
		// The next station flyby begins 3 to 6 seconds after returning to the menu.
		station_wait = 3 + UnityEngine.Random.value * 3;
		ast.gameObject.SetActive(false);
		{
			int i = 0;
			// Destroy is deferred to the end of the frame, so childCount stays constant while this
			// loop runs and every belt is removed.
			for (i = 0; i < belts.childCount; i++)
			{
				UnityEngine.Object.Destroy(belts.GetChild(i).gameObject);
			}
		}
		shuttle.gameObject.SetActive(false);
		station.gameObject.SetActive(true);
		// Each return to the menu picks the next of the four station paths.
		station_mode++;
		station_mode %= 4;
	}
	
	public virtual void start_game(bool cnt)
	{
		this.BroadcastMessage("banner_hide");
		if (!cnt)
		{
			video_spent = false;
		}
		// Pushes the high score table to z -200 for the run; reset_game brings it back to 0.
		hiscoretable.transform.localPosition = new UnityEngine.Vector3(hiscoretable.transform.localPosition.x, hiscoretable.transform.localPosition.y, -200);
		station.gameObject.SetActive(false);
		station.transform.localPosition = new UnityEngine.Vector3(60, 60, 50);
		shuttle.gameObject.SetActive(true);
		ast.gameObject.SetActive(true);
		tutorial_enter = 0;
		endtime = 0;
		dietime = 0;
		matrix_time = 0;
		player.gameObject.SetActive(true);
		dest_pos.x = 0;
		dest_pos.y = 0;
		dest_vel.x = 0;
		dest_vel.y = 0;
		player.transform.localPosition = new UnityEngine.Vector3(0, player.transform.localPosition.y, player.transform.localPosition.z);
		player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, 0, player.transform.localPosition.z);
		// Only a fresh run resets the wave sequence. The first wave's speed and strength are
		// copied straight in instead of easing toward them as wave_manager does later.
		if (!cnt)
		{
			wave_count = 0;
			wave_counter = 0;
			wave_assign();
			wave_strength = wave_strength_dest;
			wave_speed = wave_speed_dest;
			{
				int i = 0;
				for (i = 0; i < belts.childCount; i++)
				{
					UnityEngine.Object.Destroy(belts.GetChild(i).gameObject);
				}
			}
		}
		else
		{
			// A continue resumes in slow motion, which also shows the shockwave.
			matrix_time = 1;
		}
		wave_new_time = 0;
		quitted = false;
		close_shop();
		buttons_off();
		// Each start or continue refills oxygen to 3.99.
		oxygen_value = max_oxygen;
		if (no_ads == 0)
		{
			this.BroadcastMessage("load_chartboost_interstitial");
		}
		enter = 1;
		// The tutorial is shown only on a fresh start while first_enter is set; continues go
		// straight to play.
		if (first_enter && !cnt)
		{
			status = 1;
			UnityEngine.Camera.main.transform.FindChild("tutorial").gameObject.SetActive(true);
		}
		else
		{
			status = 2;
		}
		center_acceleration.x = UnityEngine.iPhoneInput.acceleration.x;
		center_acceleration.y = UnityEngine.iPhoneInput.acceleration.y;
		player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, 0, player.transform.localPosition.z);
		player.transform.localPosition = new UnityEngine.Vector3(0, player.transform.localPosition.y, player.transform.localPosition.z);
		{
			int i = 0;
			for (i = 0; i < 4; i++)
			{
				player_flares[i].transform.localPosition = new UnityEngine.Vector3(0, player_flares[i].transform.localPosition.y, player_flares[i].transform.localPosition.z);
				player_flares[i].transform.localPosition = new UnityEngine.Vector3(player_flares[i].transform.localPosition.x, 0, player_flares[i].transform.localPosition.z);
			}
		}
		tapstart.gameObject.SetActive(false);
		hiscore.gameObject.SetActive(false);
		if (!cnt)
		{
			meters = 0;
		}
		h_meters.gameObject.SetActive(true);
		// A fresh run spreads the asteroids back along z and respawns each one; a continue leaves
		// them where they were.
		if (!cnt)
		{
			{
				float i = 0;
				for (i = 0; i < num_asteroids; i++)
				{
					((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).pos.z = ((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).save_zworld = 1 + i * (10 / num_asteroids) + 0.05f;
					((asteroid) asteroids[(int) i].GetComponent(typeof(asteroid))).respawn();
				}
			}
		}
		player.audio.Play();
		// Puts the distance label back at the top, fully opaque; the death animation moved it
		// down.
		h_meters.transform.position = new UnityEngine.Vector3(h_meters.transform.position.x, 3.75f, h_meters.transform.position.z);
		h_meters.color = new UnityEngine.Color(1, 1, 1, 1);
		if (!cnt)
		{
			// A fresh run puts the earth backdrop back at its resting height.
			earth_offset = 0.9f;
		}
		// Clears the input state so a touch held from the menu is not read as a drag or a tap.
		pressed = false;
		dragging = false;
		pressure_time = 0;
	}
	
	public virtual UnityEngine.Vector3 get_player_pos()
	{
		return player.transform.position;
	}
	
	public virtual void kill(bool oxy)
	{
		// Ends a run. oxy is true when the run ended by quitting or by running out of units; false
		// marks a crash, which adds the cracked glass and the death sound.
		UnityEngine.Camera.main.transform.FindChild("btn_pause").gameObject.SetActive(false);
		save_game();
		// Saves first, then sets status 3 so Update starts the death animation next frame.
		oxygen_value = 0;
		status = 3;
		player.audio.Stop();
		player.renderer.material.color = new UnityEngine.Color(player.renderer.material.color.r, player.renderer.material.color.g, player.renderer.material.color.b, 0);
		if (!oxy)
		{
			glass.gameObject.SetActive(true);
		}
		dietime = 0;
		endtime = 0;
		hiscore.gameObject.SetActive(true);
		tapstart.color = new UnityEngine.Color(tapstart.color.r, tapstart.color.g, tapstart.color.b, 0);
		hiscore.color = new UnityEngine.Color(hiscore.color.r, hiscore.color.g, hiscore.color.b, 0);
		this.wave.color = new UnityEngine.Color(this.wave.color.r, this.wave.color.g, this.wave.color.b, 0);
		if (!oxy)
		{
			this.audio.PlayOneShot(snd_death);
		}
		// Only a distance above the stored high score is recorded, truncated to whole meters,
		// saved and submitted to the leaderboard.
		if (!(meters <= hi_score))
		{
			hi_score = ((int) meters);
			hiscore.text = "HI SCORE: " + hi_score + "m";
			save_game();
			hiscoretable.gameObject.BroadcastMessage("set_player_score", hi_score);
			this.BroadcastMessage("submit_score", hi_score);
		}
		// The ad countdown only runs once Update is back in the menu (status 0), so the ad comes a
		// quarter second after returning there.
		ad_time = 0.25f;
		ad_load_time = 0.5f;
	}
	
	public virtual void LateUpdate()
	{
		on_button = false;
	}
	
	public virtual void crosspromo_off()
	{
		// Closing a crosspromo blocks starting for half a second and marks the touch as held, so
		// the closing tap does not start a run.
		crosspromo_active = false;
		lock_time = 0.5f;
		pressed = true;
	}
	
	public virtual void Update()
	{
		// Scrolls the star texture slowly leftwards every frame, splash included.
		space.renderer.material.mainTextureOffset = new UnityEngine.Vector2(space.renderer.material.mainTextureOffset.x - 0.002f * UnityEngine.Time.deltaTime, space.renderer.material.mainTextureOffset.y);
		// Splash: the loading image fades out while the logo fades in over six seconds; at 3 s
		// left both are at 0.5 alpha. When the timer runs out, the menu controls are turned on.
		if (!(loading_time <= 0))
		{
			loading_time -= UnityEngine.Time.deltaTime;
			this.transform.FindChild("loading").gameObject.renderer.material.color = new UnityEngine.Color(1, 1, 1, loading_time / 6);
			logo.gameObject.renderer.material.color = new UnityEngine.Color(1, 1, 1, 1 - loading_time / 6);
			if (!(loading_time > 0))
			{
				buttons_on();
				hud_on();
				hiscoretable.gameObject.BroadcastMessage("unpause");
				oxy_stack.gameObject.SetActive(true);
				h_count.gameObject.SetActive(true);
				h_meters.gameObject.SetActive(false);
				this.transform.FindChild("loading").gameObject.SetActive(false);
			}
			return;
		}
		// Pulses the free-game badge between alpha 0 and 1 at 4 rad/s.
		free_game.gameObject.renderer.material.color = new UnityEngine.Color(1, 1, 1, 0.5f + UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup * 4) * 0.5f);
		free_game.GetChild(0).renderer.material.color = new UnityEngine.Color(1, 1, 1, 0.5f + UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup * 4) * 0.5f);
		if (!(lock_time <= 0))
		{
			lock_time -= UnityEngine.Time.deltaTime;
		}
		// After Escape in the menu the game quits one second later. While a crosspromo is open
		// this countdown pauses and the normal branch runs instead.
		if (!crosspromo_active && !(quit <= 0))
		{
			quit -= UnityEngine.Time.deltaTime;
			if (!(quit > 0))
			{
				UnityEngine.Application.Quit();
			}
		}
		else
		{
			if (!(matrix_time <= 0))
			{
				matrix_time -= UnityEngine.Time.deltaTime / 6;
			}
			UnityEngine.Vector2 pp = new UnityEngine.Vector2();
			// Camera shake: a slow wobble from products of sines, plus a fast 55 rad/s jitter
			// scaled by near_time, all multiplied by pathos, so it is still in the menu and full
			// during play.
			float ax = UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup * 55) * near_time;
			pp.x = (float) (UnityEngine.Mathf.Cos(UnityEngine.Time.realtimeSinceStartup * 2) * UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup * 1.77f) * 0.5 + ax * 0.075);
			pp.y = (float) (UnityEngine.Mathf.Cos(UnityEngine.Time.realtimeSinceStartup * 3) * UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup / 4.3f) * 0.5 + ax * 0.075);
			pp.x *= pathos;
			pp.y *= pathos;
			if (!(near_time <= 0))
			{
				near_time -= UnityEngine.Time.deltaTime;
			}
			// The shockwave is largest (scale 80) when matrix_time is 0.5, its alpha is half of
			// matrix_time, and its renderer is off once matrix_time reaches 0.
			float s = UnityEngine.Mathf.Sin(matrix_time * 3.14f) * 1;
			float bs = matrix_time;
			sboom.transform.localScale = new UnityEngine.Vector3(s * 80, s * 80, 1);
			float aw = bs / 2;
			sboom.renderer.material.color = new UnityEngine.Color(sboom.renderer.material.color.r, sboom.renderer.material.color.g, sboom.renderer.material.color.b, aw);
			if (!(bs / 2f > 0))
			{
				sboom.renderer.enabled = false;
			}
			else
			{
				sboom.renderer.enabled = true;
			}
			UnityEngine.Camera.main.transform.localPosition = new UnityEngine.Vector3(pp.x, UnityEngine.Camera.main.transform.localPosition.y, UnityEngine.Camera.main.transform.localPosition.z);
			UnityEngine.Camera.main.transform.localPosition = new UnityEngine.Vector3(UnityEngine.Camera.main.transform.localPosition.x, pp.y, UnityEngine.Camera.main.transform.localPosition.z);
			ast.transform.localRotation = UnityEngine.Quaternion.Euler(0, 0, wave_angle);
			((floating_button) cont.transform.FindChild("btn_contfree_video").gameObject.GetComponent(typeof(floating_button))).locked = false;
			h_count.text = oxy_count.ToString();
			if (status == 0)
			{
				if (!(hiscore_fade <= 0))
				{
					hiscore_fade -= UnityEngine.Time.deltaTime / 8;
				}
				hiscore.color = new UnityEngine.Color(hiscore.color.r, hiscore.color.g, hiscore.color.b, hiscore_fade);
				h_meters.color = new UnityEngine.Color(h_meters.color.r, h_meters.color.g, h_meters.color.b, hiscore_fade);
				if (!(earth_offset >= 0.9f))
				{
					earth_offset += UnityEngine.Time.deltaTime * 0.001f;
				}
				// The menu tops the stack up to 5 units, so a new run never starts empty.
				if (oxy_count < 5)
				{
					oxy_count = 5;
				}
				// Escape in the menu quits only when no purchase, shop or continue screen is
				// active. It hides the UI, moves to status 10 and asks for a quit ad before the
				// countdown ends.
				if (!purchase_wait && !shop_open && !continue_open && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
				{
					quit = 1;
					buttons_off();
					hud_off();
					status = 10;
					hiscoretable.gameObject.BroadcastMessage("reset_pos");
					hiscoretable.gameObject.BroadcastMessage("pause");
					hiscoretable.transform.localPosition = new UnityEngine.Vector3(hiscoretable.transform.localPosition.x, hiscoretable.transform.localPosition.y, -200);
					ads_quit_app();
				}
				if (!(station_wait <= 0))
				{
					station_wait -= UnityEngine.Time.deltaTime;
				}
				else
				{
					// Moves the station along one of four straight paths while it grows, from its
					// start corner toward the opposite side. At the end it waits 15 to 30 s and
					// switches path.
					if (!(station_go >= 1))
					{
						switch (station_mode)
						{
						case 0: 
							station.transform.localPosition = new UnityEngine.Vector3(-16 + station_go * 40, -4 + station_go * 16, 50);
							station.transform.localScale = new UnityEngine.Vector3(6 + station_go * 20, 6 + station_go * 12, 1);
							break;
						
						case 1: 
							station.transform.localPosition = new UnityEngine.Vector3(-4 + station_go * 10, -10 + station_go * 26, 50);
							station.transform.localScale = new UnityEngine.Vector3(8 + station_go * 32, 6 + station_go * 24, 1);
							break;
						
						case 2: 
							station.transform.localPosition = new UnityEngine.Vector3(-16 + station_go * 40, 4 - station_go * 16, 50);
							station.transform.localScale = new UnityEngine.Vector3(6 + station_go * 20, 6 + station_go * 12, 1);
							break;
						
						case 3: 
							station.transform.localPosition = new UnityEngine.Vector3(-4 + station_go * 10, 10 - station_go * 26, 50);
							station.transform.localScale = new UnityEngine.Vector3(8 + station_go * 32, 6 + station_go * 24, 1);
							break;
						}
						station_go += UnityEngine.Time.deltaTime / 64;
						if (!(station_go < 1))
						{
							station_go = 0;
							station_wait = 15 + UnityEngine.Random.value * 15;
							station_mode++;
							station_mode %= 4;
						}
					}
				}
				if (!(pathos <= 0))
				{
					pathos -= UnityEngine.Time.deltaTime;
				}
				alpha = UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup * 5) * 0.2f + 0.8f;
				logo.renderer.material.color = new UnityEngine.Color(logo.renderer.material.color.r, logo.renderer.material.color.g, logo.renderer.material.color.b, alpha);
				tapstart.color = new UnityEngine.Color(tapstart.color.r, tapstart.color.g, tapstart.color.b, alpha * hiscore_fade);
				// Counts down the post-death ad delay set by kill, then shows the next ad in the
				// rotation.
				if (!crosspromo_active && !(ad_time <= 0))
				{
					ad_time -= UnityEngine.Time.deltaTime;
					if (!(ad_time > 0))
					{
						fullscreen_ad(false);
					}
				}
				// Clicks are converted to world space, and only those with |x| < 5 count as a
				// start, which leaves the side buttons free.
				UnityEngine.Vector3 positionOnScreen = input.get_click_pos();
				UnityEngine.Vector3 worldPos = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(positionOnScreen.x, positionOnScreen.y, 0));
				if (!crosspromo_active && !purchase_wait && !shop_open && !continue_open && !(UnityEngine.Mathf.Abs(worldPos.x) >= 5f) && !(lock_time > 0))
				{
					if (input.get_click())
					{
						// Starts only on the press edge: pressed stays true while held, so holding
						// does not restart, and the same press then does not end the tutorial.
						if (!pressed)
						{
							start_game(false);
							log_event("start");
						}
						pressed = true;
					}
					else
					{
						pressed = false;
					}
				}
				// While a crosspromo is open the earth update at the end of Update is skipped as
				// well.
				if (crosspromo_active)
				{
					return;
				}
			}
			else
			{
				if (status == 1)
				{
					// Status 1 (tutorial): the fade-in runs to 1, and a new press after a release
					// hides the tutorial and begins play.
					if (!(tutorial_enter >= 1))
					{
						tutorial_enter += UnityEngine.Time.deltaTime;
						if (!(tutorial_enter < 1))
						{
							tutorial_enter = 1;
						}
					}
					if (input.get_click())
					{
						if (!pressed)
						{
							status = 2;
							UnityEngine.Camera.main.transform.FindChild("tutorial").gameObject.SetActive(false);
						}
					}
					else
					{
						pressed = false;
					}
				}
				else
				{
					if (status == 2)
					{
						// Banners are switched off every frame of play.
						this.BroadcastMessage("banner_off");
						if (!(pathos >= 1))
						{
							pathos += UnityEngine.Time.deltaTime;
						}
						game_loop();
					}
					else
					{
						if (status == 3)
						{
							if (!(pathos <= 0))
							{
								pathos -= UnityEngine.Time.deltaTime;
							}
							// The glass fade peaks half a second into the death (sin of π/2) and
							// is gone at 1 s, while it rotates slowly.
							float fade = UnityEngine.Mathf.Sin(dietime * 3.14f);
							glass.renderer.material.color = new UnityEngine.Color(glass.renderer.material.color.r, glass.renderer.material.color.g, glass.renderer.material.color.b, fade);
							glass.transform.rotation = UnityEngine.Quaternion.EulerAngles(0, 0, dietime * 1.57f / 16);
							dietime += UnityEngine.Time.deltaTime;
							if (!(dietime <= 1))
							{
								free_game.gameObject.SetActive(false);
								dietime = 1;
								player.renderer.material.color = new UnityEngine.Color(player.renderer.material.color.r, player.renderer.material.color.g, player.renderer.material.color.b, 0);
								endtime += UnityEngine.Time.deltaTime;
								// When the end fade completes, the game either plays the booked
								// continue video and holds at status 10, returns to the menu after
								// a quit, or opens the continue screen; banners come back unless
								// ads were removed.
								if (!(endtime < 1))
								{
									endtime = 1;
									status = 4;
									if (book_video)
									{
										play_cont_video();
										interstial_alternate = 0;
										status = 10;
									}
									else
									{
										if (quitted)
										{
											buttons_on();
											hud_on();
											reset_game();
										}
										else
										{
											continue_on();
										}
										if (no_ads == 0)
										{
											this.BroadcastMessage("banner_on");
											this.BroadcastMessage("banner_show");
										}
									}
								}
								tapstart.color = new UnityEngine.Color(tapstart.color.r, tapstart.color.g, tapstart.color.b, endtime);
								logo.renderer.material.color = new UnityEngine.Color(logo.renderer.material.color.r, logo.renderer.material.color.g, logo.renderer.material.color.b, alpha);
								hiscore.color = new UnityEngine.Color(hiscore.color.r, hiscore.color.g, hiscore.color.b, endtime);
							}
							else
							{
								// During the first second of a death the distance label slides
								// from y 3.75 down to 0.25 and the player flickers at 65 rad/s.
								h_meters.transform.position = new UnityEngine.Vector3(h_meters.transform.position.x, 3.75f - UnityEngine.Mathf.Sin(dietime * 1.57f) * 3.5f, h_meters.transform.position.z);
								float fp = 0.5f + UnityEngine.Mathf.Sin(dietime * 65) * 0.5f;
								player.renderer.material.color = new UnityEngine.Color(player.renderer.material.color.r, player.renderer.material.color.g, player.renderer.material.color.b, fp);
							}
						}
					}
				}
			}
			_earth.transform.localPosition = new UnityEngine.Vector3(0, _earth.transform.localPosition.y, _earth.transform.localPosition.z);
			// Maps earth_offset to height: 0.9 gives 0, 0 gives 56, and the clamp floor of -1
			// gives about 118.
			_earth.transform.localPosition = new UnityEngine.Vector3(_earth.transform.localPosition.x, (0.9f - earth_offset) / 0.9f * 14f * 4f, _earth.transform.localPosition.z);
		}
	}
	
	public virtual void check_achievements()
	{
		// Reports a milestone in the frame when distance first reaches it. The else-if chain
		// reports at most one per frame, checking the lowest threshold first.
		if (!(old_meters >= 5000) && !(meters < 5000))
		{
			this.BroadcastMessage("report_achievement", "achievement_5000m");
		}
		else
		{
			if (!(old_meters >= 10000) && !(meters < 10000))
			{
				this.BroadcastMessage("report_achievement", "achievement_10000m");
			}
			else
			{
				if (!(old_meters >= 20000) && !(meters < 20000))
				{
					this.BroadcastMessage("report_achievement", "achievement_20000m");
				}
				else
				{
					if (!(old_meters >= 30000) && !(meters < 30000))
					{
						this.BroadcastMessage("report_achievement", "achievement_30000m");
					}
					else
					{
						if (!(old_meters >= 50000) && !(meters < 50000))
						{
							this.BroadcastMessage("report_achievement", "achievement_50000m");
						}
					}
				}
			}
		}
	}
	
	public virtual void video_credit_reward(int am)
	{
		add_oxygen(am);
	}
	
	public virtual void interstitial_shown()
	{
		// After an interstitial, the free continue video is treated as used, music resumes, and
		// the rotation restarts at 3 or 2 alternately. If not in the menu, the game returns there.
		video_spent = true;
		music_play();
		book_video = false;
		interstial_alternate = 2 + (alternate_pause & 1);
		alternate_pause++;
		if (status != 0)
		{
			buttons_on();
			hud_on();
			reset_game();
		}
	}
	
	public virtual void continue_on()
	{
		continue_open = true;
		cont.gameObject.SetActive(true);
		// With 10 or more units only the continue button is needed; with fewer, it is locked, the
		// three packs are offered, and the free video is offered only if a video slot is available
		// and none was used this run.
		if (oxy_count >= 10)
		{
			((floating_button) cont.transform.FindChild("btn_contplay").gameObject.GetComponent(typeof(floating_button))).locked = false;
			cont.transform.FindChild("btn_shop100").gameObject.SetActive(false);
			cont.transform.FindChild("btn_shop200").gameObject.SetActive(false);
			cont.transform.FindChild("btn_shop500").gameObject.SetActive(false);
			cont.transform.FindChild("btn_contfree_video").gameObject.SetActive(false);
		}
		else
		{
			((floating_button) cont.transform.FindChild("btn_contplay").gameObject.GetComponent(typeof(floating_button))).locked = true;
			cont.transform.FindChild("btn_shop100").gameObject.SetActive(true);
			cont.transform.FindChild("btn_shop200").gameObject.SetActive(true);
			cont.transform.FindChild("btn_shop500").gameObject.SetActive(true);
			if (video_mask[0] != 0 || video_mask[1] != 0 || video_mask[2] != 0)
			{
				if (!video_spent)
				{
					cont.transform.FindChild("btn_contfree_video").gameObject.SetActive(true);
				}
				else
				{
					cont.transform.FindChild("btn_contfree_video").gameObject.SetActive(false);
				}
			}
			else
			{
				cont.transform.FindChild("btn_contfree_video").gameObject.SetActive(false);
			}
		}
		// Hides the pause button and the menu buttons while the continue overlay is up.
		UnityEngine.Camera.main.transform.FindChild("btn_pause").gameObject.SetActive(false);
		buttons_off();
	}
	
	public virtual void continue_off()
	{
		continue_open = false;
		cont.gameObject.SetActive(false);
		buttons_on();
		hud_on();
	}
	
	public virtual void open_shop()
	{
		shop_open = true;
		shop.gameObject.SetActive(true);
		// Refreshes video availability so the extra-video button reflects the current providers;
		// the no-ads button is hidden once that product is owned.
		video_availability();
		if (no_ads != 0)
		{
			shop.transform.FindChild("btn_noads").gameObject.SetActive(false);
		}
		buttons_off();
		hud_off();
	}
	
	public virtual void close_shop()
	{
		shop_open = false;
		shop.gameObject.SetActive(false);
		buttons_on();
		hud_on();
	}
	
	public virtual void buttons_off()
	{
		UnityEngine.Camera.main.transform.FindChild("btn_facebook").gameObject.SetActive(false);
		UnityEngine.Camera.main.transform.FindChild("btn_leaderboard").gameObject.SetActive(false);
		UnityEngine.Camera.main.transform.FindChild("btn_achievements").gameObject.SetActive(false);
		UnityEngine.Camera.main.transform.FindChild("btn_shop").gameObject.SetActive(false);
		// Also hides the restore button, which buttons_on does not show again.
		UnityEngine.Camera.main.transform.FindChild("btn_restore_shop").gameObject.SetActive(false);
		UnityEngine.Camera.main.transform.FindChild("btn_more_games").gameObject.SetActive(false);
	}
	
	public virtual void buttons_on()
	{
		UnityEngine.Camera.main.transform.FindChild("btn_facebook").gameObject.SetActive(true);
		UnityEngine.Camera.main.transform.FindChild("btn_leaderboard").gameObject.SetActive(true);
		UnityEngine.Camera.main.transform.FindChild("btn_achievements").gameObject.SetActive(true);
		UnityEngine.Camera.main.transform.FindChild("btn_shop").gameObject.SetActive(true);
		UnityEngine.Camera.main.transform.FindChild("btn_more_games").gameObject.SetActive(true);
	}
	
	public virtual void video_availability()
	{
		// Asks the receivers to report; the mask checked below holds whatever they have reported
		// so far, during these calls or earlier.
		this.BroadcastMessage("check_video");
		this.BroadcastMessage("is_video_available");
		if (video_mask[0] != 0 || video_mask[1] != 0 || video_mask[2] != 0)
		{
			shop.transform.FindChild("btn_extra").gameObject.SetActive(true);
		}
		else
		{
			shop.transform.FindChild("btn_extra").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// fn[0] picks the action group and fn[1] the item inside it. Every click while no crosspromo
	/// is open refreshes video availability and plays the click sound.
	/// </summary>
	public virtual void button_click(int[] fn)
	{
		int loaded = -1;
		int i = 0;
		int ii = 0;
		if (crosspromo_active)
		{
			return;
		}
		video_availability();
		switch (fn[0])
		{
		case 0: 
			// Opens a fixed external page.
			UnityEngine.Application.OpenURL("fb://page/000000000000000");
			break;
		
		case 255: 
			this.BroadcastMessage("consume", sku_noads);
			break;
		
		case 1: 
			this.BroadcastMessage("show_leaderboard");
			break;
		
		case 2: 
			this.BroadcastMessage("show_achievements");
			break;
		
		case 3: 
			switch (fn[1])
			{
			case 0: 
				// Free continue: the run resumes at once and the video is booked to play when the
				// next death animation ends.
				if (video_mask[0] != 0 || video_mask[1] != 0 || video_mask[2] != 0)
				{
					book_video = true;
					free_game.gameObject.SetActive(true);
					continue_game();
					log_event("continue_ad");
					video_spent = true;
				}
				break;
			
			case 1: 
				// Tries the three slots starting from video_rotation. With rotation 1 and mask
				// [1,0,1], slot 1 is skipped and slot 2 chosen; rotation becomes 2, then 3 after
				// the increment, so the next pick starts at slot 0. With no slot available nothing
				// plays, but the rotation still advances.
				for (i = 0; i < 6; i++)
				{
					ii = (i + video_rotation) % 3;
					if (video_mask[ii] != 0)
					{
						loaded = ii;
						break;
					}
				}
				if ((loaded != -1))
				{
					video_rotation = loaded;
				}
				switch (loaded)
				{
				case 0: 
					this.BroadcastMessage("vungle_play_incentivized_ad", 0);
					break;
				
				case 1: 
					this.BroadcastMessage("show_credit_video", 2);
					break;
				
				case 2: 
					this.BroadcastMessage("hz_show_credit_video", 2);
					break;
				}
				video_rotation++;
				break;
			}
			break;
		
		case 14: 
			this.BroadcastMessage("restore_purchases");
			break;
		
		case 7: 
			switch (fn[1])
			{
			case 0: 
				open_shop();
				break;
			
			case 1: 
				_purchase(sku_100, true);
				break;
			
			case 2: 
				_purchase(sku_200, true);
				break;
			
			case 3: 
				_purchase(sku_500, true);
				break;
			
			case 4: 
				// The no-ads product is requested through the consumable path like the oxygen
				// packs.
				_purchase(sku_noads, true);
				break;
			}
			break;
		
		case 6: 
			switch (fn[1])
			{
			case 0: 
				close_shop();
				break;
			
			// Leaves the continue screen for the menu and shows banners again unless ads were
			// removed.
			case 1: 
				continue_off();
				reset_game();
				if (no_ads == 0)
				{
					this.BroadcastMessage("banner_on");
					this.BroadcastMessage("banner_show");
				}
				break;
			
			case 2: 
				UnityEngine.Debug.Log("quitting");
				UnityEngine.Camera.main.transform.FindChild("btn_pause").gameObject.SetActive(false);
				// Sets the escape flag; the next game_loop frame ends the run as a quit.
				book_escape = true;
				break;
			}
			// Blocks starting for a quarter second and marks the touch as held, so the tap that
			// closed an overlay cannot start a run.
			lock_time = 0.25f;
			pressed = true;
			break;
		
		case 5: 
			// Pays 10 units if the stack has them, then continue_game lifts the stack to at least
			// 5. For example, 12 units become 2 and then 5.
			spend_oxy_stack(10);
			continue_game();
			log_event("continue 10ox");
			break;
		
		case 4: 
			this.BroadcastMessage("show_chartboost_more_apps");
			log_event("show more apps");
			break;
		}
		this.audio.PlayOneShot(click_sound);
	}
	
	public virtual void hud_off()
	{
		// Hides the distance, prompt and high score; hud_on shows only the distance and high
		// score, and the prompt is turned back on by reset_game.
		h_meters.gameObject.SetActive(false);
		tapstart.gameObject.SetActive(false);
		hiscore.gameObject.SetActive(false);
	}
	
	public virtual void hud_on()
	{
		h_meters.gameObject.SetActive(true);
		hiscore.gameObject.SetActive(true);
	}
	
	public virtual void ads_quit_app()
	{
		fullscreen_ad(true);
	}
	
	public virtual void fullscreen_ad(bool q)
	{
		UnityEngine.Transform cp = null;
		// Does nothing if ads were removed or a crosspromo is already open; in that case the
		// rotation position does not advance.
		if (no_ads != 0 || crosspromo_active)
		{
			return;
		}
		video_availability();
		// Six-step rotation: steps 0 and 1 spawn a crosspromo at z -95 and advance its index, step
		// 2 shows nothing, and steps 3, 4 and 5 each request a fullscreen ad of a different kind.
		switch (interstial_alternate)
		{
		case 0: 
			crosspromo_active = true;
			cp = (UnityEngine.Transform) UnityEngine.Object.Instantiate(crosspromo_prefab, new UnityEngine.Vector3(0, 0, -95), new UnityEngine.Quaternion(0, 0, 0, 0));
			cp.gameObject.BroadcastMessage("show_up", crosspromo_index);
			crosspromo_index++;
			break;
		
		case 1: 
			crosspromo_active = true;
			cp = (UnityEngine.Transform) UnityEngine.Object.Instantiate(crosspromo_prefab, new UnityEngine.Vector3(0, 0, -95), new UnityEngine.Quaternion(0, 0, 0, 0));
			cp.gameObject.BroadcastMessage("show_up", crosspromo_index);
			crosspromo_index++;
			break;
		
		case 2: 
			break;
		
		case 3: 
			this.BroadcastMessage("show_chartboost_interstitial");
			break;
		
		case 4: 
			this.BroadcastMessage("vungle_play");
			break;
		
		case 5: 
			HZInterstitialAd.show(string.Empty);
			break;
		}
		interstial_alternate++;
		interstial_alternate %= 6;
		// Blocks tap-to-start for one second after any ad choice.
		lock_time = 1;
	}
	
	public virtual void spend_oxy_stack(int s)
	{
		// Spending is all or nothing: with 3 units and s = 10 nothing changes and no animation
		// plays.
		if (oxy_count <= 0)
		{
			return;
		}
		if (oxy_count < s)
		{
			return;
		}
		((tap_it) oxy_stack.gameObject.GetComponent(typeof(tap_it))).tap_start();
		oxy_count -= s;
	}
	
	public virtual void wave_manager()
	{
		// wave_wait starts at 1, so this branch always runs and the incoming label timer counts
		// down to 0.
		if (!(wave_wait > 5))
		{
			if (!(wave_new_time <= 0))
			{
				wave_new_time -= UnityEngine.Time.deltaTime;
			}
			else
			{
				wave_new_time = 0;
			}
		}
		// After the initial delay, the current wave's duration counts down; at 0 the index moves
		// on (wrapping at waves.Length) and wave_assign loads the next wave.
		if (!(wave_wait <= 0))
		{
			wave_wait -= UnityEngine.Time.deltaTime;
		}
		else
		{
			wave_duration -= UnityEngine.Time.deltaTime;
			wave_time -= 1 / wave_duration * UnityEngine.Time.deltaTime;
			if (!(wave_duration > 0))
			{
				wave_count++;
				wave_count %= waves.Length;
				wave_counter++;
				wave_assign();
			}
		}
		wave_set();
		// Targets are clamped to speed 0.9..4 and strength 0.1..1, then approached with SmoothDamp
		// (0.5 s smoothing), so wave changes blend in.
		wave_speed_dest = UnityEngine.Mathf.Clamp(wave_speed_dest, 0.9f, 4f);
		wave_strength_dest = UnityEngine.Mathf.Clamp(wave_strength_dest, 0.1f, 1f);
		wave_speed = UnityEngine.Mathf.SmoothDamp(wave_speed, wave_speed_dest, ref wave_speed_acc, 0.5f, 500);
		wave_strength = UnityEngine.Mathf.SmoothDamp(wave_strength, wave_strength_dest, ref wave_strength_acc, 0.5f, 500);
		// The rotation speed of the asteroid field swings slowly in both directions up to 15
		// degrees per second. It is applied only in play and slowed by slow motion.
		wave_angle_vel = UnityEngine.Mathf.Cos(UnityEngine.Time.realtimeSinceStartup / 20) * UnityEngine.Mathf.Sin(UnityEngine.Time.realtimeSinceStartup / 5) * 15;
		if (status == 2)
		{
			wave_angle += wave_angle_vel * UnityEngine.Time.deltaTime * get_matrix_time();
		}
	}
	
	public virtual void video_credit_available(bool[] b)
	{
		// The two flags are combined into slot 1.
		adcolony_video_available[0] = b[0];
		adcolony_video_available[1] = b[1];
		if (adcolony_video_available[0] || adcolony_video_available[1])
		{
			video_mask[1] = 1;
		}
		else
		{
			video_mask[1] = 0;
		}
	}
	
	public virtual void heyzap_video_available(bool b)
	{
		// Slot 2 follows the single flag passed in.
		heyzap_video_credit_available = b;
		if (b)
		{
			video_mask[2] = 1;
		}
		else
		{
			video_mask[2] = 0;
		}
	}
	
	public virtual void video_shown()
	{
		this.audio.PlayOneShot(oxy_sound);
	}
	
	public virtual void game_loop()
	{
		wave_manager();
		// Distance grows 50 m per second, so a 2000 m high score takes 40 s to beat, after which
		// the label turns yellow.
		old_meters = meters;
		meters += 50 * UnityEngine.Time.deltaTime;
		if (!(meters < hi_score))
		{
			h_meters.color = new UnityEngine.Color(1, 1, 0, 1);
		}
		int meter = UnityEngine.Mathf.FloorToInt(meters);
		h_meters.text = meter + ".0m";
		float fade = UnityEngine.Mathf.Sin(wave_new_time * 3.14f * 5);
		this.wave.color = new UnityEngine.Color(this.wave.color.r, this.wave.color.g, this.wave.color.b, fade);
		check_achievements();
		// Fade for the shuttle, label and player: 0 while enter is 1 and 1 once enter reaches 0.
		float time = 1f - UnityEngine.Mathf.Sin(enter * 1.57f);
		float speed = 0.001f;
		// Escape or a booked escape ends the run as a quit, so the death ends in the menu and not
		// the continue screen.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) || book_escape)
		{
			quitted = true;
			kill(true);
		}
		// Earth rise speed falls from 0.002 at 0 m through about 0.0017 at 5000 m to 0.001 at
		// 10000 m and beyond.
		if (!(meters >= 10000))
		{
			speed = UnityEngine.Mathf.Sin((meters - 10000) / 10000 * 1.57f + 3.14f) * 0.001f + 0.001f;
		}
		// The shuttle grows from 0.2 to 2.4 over the first 10000 m; at 5000 m it is 1.3.
		float x = meters / 10000;
		if (!(x < 1))
		{
			x = 1;
		}
		float s = 0.2f + x * 2.2f;
		shuttle.transform.localScale = new UnityEngine.Vector3(shuttle.transform.localScale.x, s, shuttle.transform.localScale.z);
		shuttle.transform.localScale = new UnityEngine.Vector3(s, shuttle.transform.localScale.y, shuttle.transform.localScale.z);
		// Oxygen drains at 0.3 per second, and the engine volume follows it below 1. At 0, one
		// unit from the stack refills it to 4 (about 13.3 s more); with an empty stack the run
		// ends.
		oxygen_value -= UnityEngine.Time.deltaTime * 0.1f * 3;
		if (!(oxygen_value > 1))
		{
			player.audio.volume = oxygen_value;
		}
		else
		{
			player.audio.volume = 1;
		}
		if (!(oxygen_value > 0))
		{
			if (oxy_count > 0)
			{
				oxygen_value = 4;
				spend_oxy_stack(1);
				this.audio.PlayOneShot(oxy_consume_sound);
			}
			else
			{
				kill(true);
			}
		}
		earth_offset -= speed * UnityEngine.Time.deltaTime;
		earth_offset = UnityEngine.Mathf.Clamp(earth_offset, -1, 1);
		shuttle.renderer.material.color = new UnityEngine.Color(shuttle.renderer.material.color.r, shuttle.renderer.material.color.g, shuttle.renderer.material.color.b, time);
		h_meters.color = new UnityEngine.Color(h_meters.color.r, h_meters.color.g, h_meters.color.b, time);
		player.renderer.material.color = new UnityEngine.Color(player.renderer.material.color.r, player.renderer.material.color.g, player.renderer.material.color.b, time);
		if (!(enter <= 0))
		{
			enter -= UnityEngine.Time.deltaTime / 2;
			if (!(enter > 0))
			{
				enter = 0;
			}
		}
		logo.renderer.material.color = new UnityEngine.Color(logo.renderer.material.color.r, logo.renderer.material.color.g, logo.renderer.material.color.b, alpha * enter);
		// Advances the 8×8 sheet at 20 to 30 frames per second over its first 40 cells. For frame
		// 19.3 the column is 3 (x offset 0.375) and the row 2 (y offset 0.125·5 = 0.625).
		frame += (25 + UnityEngine.Mathf.Sin(plr_angle / 4.3f) * 5) * UnityEngine.Time.deltaTime;
		frame %= 40;
		int xp = UnityEngine.Mathf.FloorToInt(frame % 8);
		player.renderer.material.mainTextureOffset = new UnityEngine.Vector2((float) (0.125 * xp), player.renderer.material.mainTextureOffset.y);
		xp = UnityEngine.Mathf.FloorToInt(frame / 8);
		player.renderer.material.mainTextureOffset = new UnityEngine.Vector2(player.renderer.material.mainTextureOffset.x, (float) (0.125 * (7 - xp)));
		int i = 0;
		for (i = 0; i < 4; i++)
		{
			// The flares copy the player's frame and shrink their offsets by 5% per frame back
			// toward the player.
			player_flares[i].renderer.material.mainTextureOffset = player.renderer.material.mainTextureOffset;
			player_flares[i].transform.localPosition = new UnityEngine.Vector3(player_flares[i].transform.localPosition.x * 0.95f, player_flares[i].transform.localPosition.y, player_flares[i].transform.localPosition.z);
			player_flares[i].transform.localPosition = new UnityEngine.Vector3(player_flares[i].transform.localPosition.x, player_flares[i].transform.localPosition.y * 0.95f, player_flares[i].transform.localPosition.z);
		}
		plr_angle += UnityEngine.Time.deltaTime / 5;
		player.transform.localRotation = UnityEngine.Quaternion.EulerAngles(0, 0, UnityEngine.Mathf.Sin(plr_angle) * UnityEngine.Mathf.Cos(plr_angle / 6.7f) * 3.18f);
		// The player starts at about 13 units across while enter is 1 and shrinks to about 3, with
		// a slight breathing term.
		player.transform.localScale = new UnityEngine.Vector3(3 + UnityEngine.Mathf.Sin(enter * 1.57f) * 10 + UnityEngine.Mathf.Sin(plr_angle / 5.2f) * 0.5f, player.transform.localScale.y, player.transform.localScale.z);
		player.transform.localScale = new UnityEngine.Vector3(player.transform.localScale.x, 3 + UnityEngine.Mathf.Sin(enter * 1.57f) * 10 + UnityEngine.Mathf.Sin(plr_angle / 5.2f) * 0.5f, player.transform.localScale.z);
		// The shuttle circles the screen once every 2π·1000 m of distance.
		shuttle.transform.localPosition = new UnityEngine.Vector3(UnityEngine.Mathf.Cos(meters / 1000) * UnityEngine.Mathf.Abs(w_screen_size.x), shuttle.transform.localPosition.y, shuttle.transform.localPosition.z);
		shuttle.transform.localPosition = new UnityEngine.Vector3(shuttle.transform.localPosition.x, UnityEngine.Mathf.Sin(meters / 1000) * UnityEngine.Mathf.Abs(w_screen_size.y), shuttle.transform.localPosition.z);
		float lx = UnityEngine.iPhoneInput.acceleration.x;
		float ly = UnityEngine.iPhoneInput.acceleration.y;
		cam_offset.x = UnityEngine.Mathf.SmoothDamp(cam_offset.x, lx * 10, ref cam_speed.x, 0.5f, 500);
		cam_offset.y = UnityEngine.Mathf.SmoothDamp(cam_offset.y, ly * 10, ref cam_speed.y, 0.5f, 500);
		UnityEngine.Vector2 positionOnScreen = input.get_click_pos();
		// Maps the screen pointer to an 18 by 10 space used for dragging.
		UnityEngine.Vector3 pos = new UnityEngine.Vector3(positionOnScreen.x / UnityEngine.Screen.width * 18, positionOnScreen.y / UnityEngine.Screen.height * 10, 0);
		UnityEngine.Vector3 worldPos = UnityEngine.Camera.main.ScreenToWorldPoint(positionOnScreen);
		if (!(wait_tap_time <= 0))
		{
			wait_tap_time -= UnityEngine.Time.deltaTime;
			if (!(wait_tap_time > 0))
			{
				tap_count = 0;
			}
		}
		// Input is ignored until the entry fade falls to 0.25. Holding drags the player while
		// keeping the offset from where the touch began.
		if (!(enter > 0.25f))
		{
			if (input.get_click())
			{
				pressure_time += UnityEngine.Time.deltaTime;
				if (!dragging)
				{
					pos_start = new UnityEngine.Vector2(player.transform.localPosition.x, player.transform.localPosition.y);
					drag_offset = new UnityEngine.Vector2(pos.x - pos_start.x, pos.y - pos_start.y);
					dragging = true;
				}
				else
				{
					dest_pos.x = pos.x - drag_offset.x;
					dest_pos.y = pos.y - drag_offset.y;
				}
			}
			else
			{
				// A release after a hold of at most 0.25 s, once the entry fade has ended, counts
				// as a tap. With units in the stack, it spends one, starts slow motion and the
				// shockwave, and moves the player to the tapped point.
				if (dragging && !(enter > 0) && !(pressure_time > 0.25f))
				{
					tap_count++;
					wait_tap_time = 1;
					if (oxy_count > 0 && tap_count >= 1)
					{
						tap_count = 0;
						spend_oxy_stack(1);
						this.audio.PlayOneShot(sboom_sound);
						matrix_time = 1;
						UnityEngine.Vector3 pp = worldPos;
						UnityEngine.Vector3 pp2 = player.transform.InverseTransformPoint(pp);
						// Each flare is placed along the reversed direction of the tap, at a
						// quarter of that vector times its index, so they trail behind the jump.
						pp2 = -pp2 / 4;
						{
							int flare = 0;
							for (flare = 0; flare < 4; flare++)
							{
								player_flares[flare].transform.localPosition = new UnityEngine.Vector3(pp2.x * flare, player_flares[flare].transform.localPosition.y, player_flares[flare].transform.localPosition.z);
								player_flares[flare].transform.localPosition = new UnityEngine.Vector3(player_flares[flare].transform.localPosition.x, pp2.y * flare, player_flares[flare].transform.localPosition.z);
							}
						}
						dest_pos.x = pp.x;
						player.transform.localPosition = new UnityEngine.Vector3(dest_pos.x, player.transform.localPosition.y, player.transform.localPosition.z);
						dest_pos.y = pp.y;
						player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, dest_pos.y, player.transform.localPosition.z);
					}
				}
				pressure_time = 0;
				dragging = false;
			}
		}
		// Eases toward the target (0.25 s smoothing, max speed 10), then clamps x between the
		// screen's left edge and 1 unit short of the right, and y to ±4.5.
		player.transform.localPosition = new UnityEngine.Vector3(UnityEngine.Mathf.SmoothDamp(player.transform.localPosition.x, dest_pos.x, ref dest_vel.x, 0.25f, 10), player.transform.localPosition.y, player.transform.localPosition.z);
		player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, UnityEngine.Mathf.SmoothDamp(player.transform.localPosition.y, dest_pos.y, ref dest_vel.y, 0.25f, 10), player.transform.localPosition.z);
		UnityEngine.Vector3 w = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 0));
		player.transform.localPosition = new UnityEngine.Vector3(UnityEngine.Mathf.Clamp(player.transform.localPosition.x, -UnityEngine.Mathf.Abs(w.x), UnityEngine.Mathf.Abs(w.x) - 1), player.transform.localPosition.y, player.transform.localPosition.z);
		player.transform.localPosition = new UnityEngine.Vector3(player.transform.localPosition.x, UnityEngine.Mathf.Clamp(player.transform.localPosition.y, -4.5f, 4.5f), player.transform.localPosition.z);
	}
	
	public virtual bool read_script()
	{
		UnityScript.Lang.Array wv = new UnityScript.Lang.Array();
		string txt = string.Empty;
		// Loads the "waves" text resource; a missing or empty asset returns false and leaves waves
		// unset.
		UnityEngine.TextAsset ta = (UnityEngine.TextAsset) UnityEngine.Resources.Load("waves");
		if (ta)
		{
			txt = ta.ToString();
			if (!(txt.Length > 0))
			{
				return false;
			}
		}
		else
		{
			return false;
		}
		if (txt.Length > 0)
		{
			// Line format: a line "<wave>" opens a block, any other tag line closes it and stores
			// the wave, and key=value lines inside set fields. For example, "speed=2.5" sets speed
			// to 2.5.
			string[] lines = txt.Split(new string[] {"\n"}, System.StringSplitOptions.None);
			bool inwave = false;
			wave w = default(wave);
			w.reset();
			for (int idx = 0; idx < lines.Length; idx++)
			{
				string line = lines[idx];
				line = line.Replace("\n", string.Empty);
				line = line.Replace("\r", string.Empty);
				if (line.Contains("<") && line.Contains(">"))
				{
					// The tag name is taken between the first and last characters, so "<wave>"
					// yields "wave".
					string n = line.Substring(1, (line.Length - 1) - 1);
					if (n == "wave")
					{
						inwave = true;
						w.reset();
					}
					else
					{
						if (inwave)
						{
							wv.Add(w);
						}
						inwave = false;
					}
				}
				else
				{
					if (inwave)
					{
						string[] ss = line.Split(new string[] {"="}, System.StringSplitOptions.None);
						float sn = 0;
						if (!string.IsNullOrEmpty(ss[0]))
						{
							ss[0] = ss[0].Trim();
						}
						// Zero values are ignored for every key except type, so an entry of 0
						// keeps the value set by reset. Unknown keys are skipped.
						if (ss.Length > 1 && !string.IsNullOrEmpty(ss[1]))
						{
							sn = UnityScript.Lang.UnityBuiltins.parseFloat(ss[1]);
							switch (ss[0])
							{
							case "speed": 
								if (sn != 0)
								{
									w.speed = sn;
								}
								break;
							
							case "strength": 
								if (sn != 0)
								{
									w.strength = sn;
								}
								break;
							
							case "time": 
								if (sn != 0)
								{
									w.time = sn;
								}
								break;
							
							case "type": 
								w.type = (int) sn;
								break;
							
							case "belt_delay": 
								if (sn != 0)
								{
									w.belt_delay = sn;
								}
								break;
							
							case "belt_speed": 
								if (sn != 0)
								{
									w.belt_speed = sn;
								}
								break;
							
							case "jump": 
								if (sn != 0)
								{
									w.jump = (int) sn;
								}
								break;
							
							case "alert": 
								if (sn != 0)
								{
									w.alert = (int) sn;
								}
								break;
							}
						}
					}
				}
			}
		}
		// Stores the collected waves in file order; a block not followed by a closing tag is not
		// stored.
		waves = (wave[]) wv.ToBuiltin(typeof(wave));
		return true;
	}
	
	public virtual void wave_set()
	{
		// Only sets the targets; wave_manager eases the live values toward them.
		wave_speed_dest = waves[wave_count].speed;
		wave_strength_dest = waves[wave_count].strength;
	}
	
	public virtual void wave_assign()
	{
		wave_duration = waves[wave_count].time;
		// Type in the file counts from 1; 0 or a missing type both map to 0.
		wave_type = waves[wave_count].type - 1;
		if (wave_type < 0)
		{
			wave_type = 0;
		}
		wave_set();
		// A wave flagged alert shows the incoming label for 1.5 s and plays the warning sound.
		if (waves[wave_count].alert != 0)
		{
			this.wave.text = "INCOMING WAVE";
			wave_new_time = 1.5f;
			this.audio.PlayOneShot(incoming_sound);
		}
		// A wave with a belt delay or speed spawns a belt at x 15 under the belts parent.
		if (waves[wave_count].belt_delay > 0 || !(waves[wave_count].belt_speed <= 0))
		{
			UnityEngine.Transform b = (UnityEngine.Transform) UnityEngine.Object.Instantiate(belt_prefab, new UnityEngine.Vector3(15, 0, 0), new UnityEngine.Quaternion(0, 0, 0, 0));
			((belt) b.gameObject.GetComponent(typeof(belt))).spd = waves[wave_count].belt_speed;
			((belt) b.gameObject.GetComponent(typeof(belt))).wait = waves[wave_count].belt_delay;
			b.transform.parent = belts;
		}
		// Jump is a 1-based index applied through the next advance: jump 3 sets wave_count to 1,
		// and when this wave ends the increment makes it 2, the third wave. Values below 2 go back
		// to index 0.
		if (waves[wave_count].jump != 0)
		{
			wave_count = waves[wave_count].jump - 2;
			if (wave_count < 0)
			{
				wave_count = 0;
			}
		}
	}
	
	public virtual void vungle_video_available(bool av)
	{
		// Slot 0 follows the single flag passed in.
		is_vungle_video_available = av;
		if (av)
		{
			video_mask[0] = 1;
		}
		else
		{
			video_mask[0] = 0;
		}
	}
	
	public virtual void log_event(string str)
	{
		this.BroadcastMessage("_log_event", str);
	}
	
	public virtual void play_cont_video()
	{
		int loaded = -1;
		int i = 0;
		int ii = 0;
		// Same slot rotation as the video button, but with the continue-video messages; slot 2
		// stops the music first.
		for (i = 0; i < 6; i++)
		{
			ii = (i + video_rotation) % 3;
			if (video_mask[ii] != 0)
			{
				loaded = ii;
				break;
			}
		}
		if ((loaded != -1))
		{
			video_rotation = loaded;
		}
		switch (loaded)
		{
		case 0: 
			this.BroadcastMessage("vungle_play_incentivized_ad", 1);
			break;
		
		case 1: 
			this.BroadcastMessage("show_video", 1);
			break;
		
		case 2: 
			music_stop();
			this.BroadcastMessage("hz_show_credit_video", 1);
			break;
		}
		video_rotation++;
	}
}
#pragma warning restore 1591
