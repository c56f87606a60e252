// Stand-in for Unity's engine: drawing, text, sound and the camera. Nothing is drawn or heard;
// the values are kept so that the scripts and the host can read them.
namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			r.material = material.Copy();
			return r;
		}
	}

	public class Texture : Object
	{
		public int width;
	}

	public class Texture2D : Texture
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		/// <summary>Host side: whether the source's own clip is playing.</summary>
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>Host side: the last clip played over the source.</summary>
		public AudioClip lastOneShot;
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	/// <summary>An orthographic camera of size 5: it sees 10 units from bottom to top.</summary>
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (!c.destroyed && c.gameObject.activeInHierarchy) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			float aspect = (float)Screen.width / Screen.height;
			return transform.position + new Vector3((v.x / Screen.width - 0.5f) * 10 * aspect, (v.y / Screen.height - 0.5f) * 10, v.z);
		}

		/// <summary>Host side: the screen point of a world point.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 d = p - transform.position;
			return new Vector3((d.x / (10 * aspect) + 0.5f) * Screen.width, (d.y / 10 + 0.5f) * Screen.height, d.z);
		}
	}
}
