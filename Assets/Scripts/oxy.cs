/*
 * Each frame copies the public alpha into this renderer's material color alpha.
 */
using UnityEngine;

public class oxy : MonoBehaviour
{


	public float alpha;

	public virtual void Start ()
	{
	
	}
	
	public virtual void Update ()
	{
		Color col = renderer.material.color;
		col.a = alpha;
		renderer.material.color = col;
	}

}
