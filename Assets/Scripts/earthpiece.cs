using System;
using UnityEngine;


[Serializable]
public class earthpiece : MonoBehaviour
{
	public int id;
	public earthpiece()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		// Each id moves the texture offset down a fifth. For example, id 0 gives 0.8 and id 1
		// gives 0.6.
		float num = (float)1 - (float)this.id * 0.2f - 0.2f;
		Vector2 vector = this.renderer.material.mainTextureOffset;
		vector.y = num;
		this.renderer.material.mainTextureOffset = vector;
	}
	public virtual void  Main()
	{
	}
}
