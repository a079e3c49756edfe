/*
 * Draws a mission-complete screen on each GUI pass. It shows a full-screen backdrop, a page, a
 * title image and then four text labels whose text is fixed in the code rather than read from game
 * state.
 */
using System;
using UnityEngine;
 [Serializable]
	public class MissionCompletedScript : MonoBehaviour
	{
		public Texture2D Completemisstext ;
		
		public Texture2D BackDrop ;
		
		public Texture2D CompletePage ;

		public GUISkin mySkin ;
		
		public GUISkin mySkin2 ;

		public virtual void Start ()
		{ }
			
			public virtual void Update ()
			{ }
			
			public virtual void OnGUI ()
			{
			
				GUI.skin = mySkin ;

 
      			// Sizes are fractions of the screen, so the layout scales with resolution; on
      			// 1920x1080 the page below is 1536x864 at (192, 108).
      			GUI.DrawTexture(new Rect((float)(Screen.width * 0),(float)(Screen.height*0),(float)(Screen.width*1),(float)(Screen.height*1)),BackDrop);
			

				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width * 0.8f ,Screen.height*0.8f),CompletePage);

				GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width * 0.6f ,Screen.height*0.2f),Completemisstext);
			

				GUI.Label(new Rect(Screen.width*0.1f,Screen.height*0.25f,Screen.width*0.8f,Screen.height*0.1f),"Mission 01:   Achived on #DIFFIUCLTY# difficulty");
				
				// The first label uses mySkin; the remaining three labels use mySkin2.
				GUI.skin = mySkin2;

				GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.4f,Screen.width*0.6f,Screen.height*0.1f),"Time:  1-32");
			
				GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.55f,Screen.width*0.6f,Screen.height*0.1f),"Dammage to Plane:  20%");
				
				GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.7f,Screen.width*0.6f,Screen.height*0.1f),"Rank:  ACE");
	
			}
			
			
			}
