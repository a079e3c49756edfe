/*
 * Base menu page that the manager finds by name. Starting or ending it shows or hides its root
 * object, and it supplies the background texture and its size.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileMenuHandle : MonoBehaviour
{
	public string menuName = "Un-Named";
	public Texture backgroundImage;
	public Vector2 backgroundImageSize = new Vector2( 1024, 576);
	public GameObject rootObject;
	
	public virtual void StartMenu()
	{
		if ( rootObject != null )
		{
			rootObject.SetActive( true);
		}
	}
	
	public virtual void EndMenu()
	{
		if ( rootObject != null )
		{
			rootObject.SetActive( false);
		}
	}
}
