/*
 * Displays one leaderboard row. set only stores values, and Update copies them to the child text
 * meshes every frame. Update also scales and fades the row by its world height.
 */
using UnityEngine;

public class scoreitem : MonoBehaviour {

	TextMesh rank;
	TextMesh name;
	TextMesh score;
	Transform icon;
	string _name;
	Texture2D _icon;
	int _score;
	int _rank;
	Texture _nullicon;
	public void set(string __name, Texture2D __icon, int __score, int __rank){
		_name = __name;
		_score = __score;
		_rank = __rank;
		_icon = __icon;
	}
	
	void Start () {
		icon = transform.FindChild("icon");
		rank = transform.FindChild("rank").GetComponent<TextMesh>();
		name = transform.FindChild("name").GetComponent<TextMesh>();
		score = transform.FindChild("score").GetComponent<TextMesh>();
		// Keeps the icon's starting texture as the fallback for missing or tiny player images.
		_nullicon = icon.renderer.material.mainTexture;
	}
	
	// Update is called once per frame
	void Update () {
		rank.text = "."+_rank.ToString();
		name.text = _name;
		score.text = _score.ToString() + "m";
		
		float farwall = 1.5f;
		float nearwall = -3.0f;
		float a = 1;
		
		transform.localScale = new Vector3(1,1,1);
		if (transform.position.y > farwall){
			// The row fades from y 1.5 (a=1, scale 1) to y 2.5 (a=0, scale about 2), and is
			// invisible above that.
			a = (farwall+1) - transform.position.y;
			if (a<=0) a = 0;
			transform.localScale = new Vector3(1+Mathf.Sin((1-a)*1.57f),1+Mathf.Sin((1-a)*1.57f),1);
		}
		
		float b = (farwall+1) - transform.position.y;		
		b/=9;
		if (b<0) b=0;
		if (b>1) b=1;		
		// b runs from 0 at y 2.5 to 1 at y -6.5, so this factor shrinks from 1.125 to 0.125.
		transform.localScale = new Vector3(transform.localScale.x*(.125f+(1-b)),transform.localScale.y*(.125f+(1-b)),1);
		
		if (transform.position.y < nearwall){
			// Alpha falls from 1 at y -4 to 0 at y -5.
			a = 1-(nearwall-1 - transform.position.y);
			if (a<=0) a = 0;
		}
		
		if (_rank <=0) a =0;
		
		rank.color = new Color(1,1,1,a);
		name.color = new Color(1,1,1,a);
		score.color = new Color(1,1,1,a);
		
		icon.renderer.material.mainTexture = _icon != null && _icon.width > 8? _icon : _nullicon;
		
		
		
		icon.renderer.material.color = new Color(1,1,1,a);
	}
}
