/*
 * Retextures the plane at start from the saved plane colour. Each material on the listed renderers
 * is matched by name against every PlaneMatSwitchObj entry, and a matching material gets that
 * entry's black, green or purple texture for colour 1, 2 or 3.
 */
using System;
using UnityEngine;
 [Serializable]
	public class PlaneMatSwitchObj{


		public Texture2D BlackMaterial ;
		public Texture2D GreenMaterial ;

		public Texture2D PurpleMaterial ;

		public PlaneMatSwitchObj(){}
	}

[Serializable]
public class DamagedPart{
public int indexID;
public Renderer renderer;
public DamagedPart(){}
}
 [Serializable]
	public class SetPlaneCol : MonoBehaviour
	{
		public Renderer[] Renderers ;
		public PlaneMatSwitchObj[] PlaneMatSwitch ;

		public DamagedPart[] damagedParts;

		public virtual void Start ()
		{

				GlobalVars.RestrictColorOptions();
				 print(saveLoadSettings.currentSettingsData.planeColour);
		
			for(int r=0;r<Renderers.Length;r++){


					 for(int i=0;i<Renderers[r].materials.Length;i++){

						 
							 for(int p=0;p<PlaneMatSwitch.Length;p++){
								 
							 // Materials read through renderer.materials carry an " (Instance)"
							 // suffix, so that suffix is added to the entry's black texture name
							 // before comparing.
							 if(Renderers[r].materials[i].name==(PlaneMatSwitch[p].BlackMaterial.name + " (Instance)" )){
							
								 // A planeColour other than 1, 2 or 3 matches none of these checks
								 // and leaves the texture unchanged.
								 if (saveLoadSettings.currentSettingsData.planeColour == 1) {

									 Renderers[r].materials[i].mainTexture = PlaneMatSwitch[p].BlackMaterial;

								 }
								 if (saveLoadSettings.currentSettingsData.planeColour == 2) {
									 Renderers[r].materials[i].mainTexture = PlaneMatSwitch[p].GreenMaterial;
								 }
								 if (saveLoadSettings.currentSettingsData.planeColour == 3) {
									 Renderers[r].materials[i].mainTexture = PlaneMatSwitch[p].PurpleMaterial;

								 }
								 
								 }
						
							 }

					 }

			 }
		}
		
		public virtual void Update ()
		{

		}
			
		}
