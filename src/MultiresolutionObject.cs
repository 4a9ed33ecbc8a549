using UnityEngine;

/// <summary>
/// Caches the GUITexture on this object; nothing in this class reads it.
/// </summary>
public class MultiresolutionObject : MonoBehaviour 
{
	GUITexture texture;
	
	// Use this for initialization
	void Start () 
	{
		texture = transform.GetComponent<GUITexture>();
		
	}
	
	
}
