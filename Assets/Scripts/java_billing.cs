using UnityEngine;

/// <summary>
/// Component with no behaviour; Start and Update are empty.
/// </summary>
public class java_billing : MonoBehaviour
{
		
		// Use this for initialization
		public virtual void Start ()
		{
				
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				
		}
}
