/*
 * Each frame sets texture offset y = 0.8 - 0.2 * id: id 0 gives 0.8 and id 4 gives 0.
 */
using System;
using UnityEngine;


[Serializable]
public class earthpiece : MonoBehaviour
{
	public int id;
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
		Vector2 offset = this.renderer.material.mainTextureOffset;
		offset.y = 1 - this.id * 0.2f - 0.2f;
		this.renderer.material.mainTextureOffset = offset;
	}
}
