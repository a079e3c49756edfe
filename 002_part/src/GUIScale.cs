/*
 * Sizes and places a textured object from screen measurements. Start applies the texture, then
 * scales the object from the camera's visible width and the texture's aspect, then sets its
 * position as fractions of the screen, relative to a parent's screen point if one is given. Either
 * Camera.main or SpecificCamIfNeeded is used.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GUIScale : MonoBehaviour
{
	public bool ScalePosition=true;
	public Vector2 PositionIndent;
	
	public Transform ParentIfAny;
	public float ObjectDepth;
	
	public bool AutomaticScaling=true;
	public Texture2D TextureIfUsed;
	public float ObjectSize = 1;
	
	public Texture2D DownTextureIfUsed;
	public Texture2D ClickedTextureIfUsed;
	public bool ButtonDownIfAble;
	public bool ButtonClickedIfAble;
	
	public bool OriginalSizeUsed;
	public Vector2 OriginalSize;
	
	public Camera SpecificCamIfNeeded;
	
	/// <summary>
	/// Null is ignored. TextureIfUsed is kept in step so later scaling and SetTexture calls use the
	/// new texture.
	/// </summary>
	virtual public void ApplyNewTexture(Texture2D newTex)
	{
		if(newTex!=null)
		{
			TextureIfUsed=newTex;
			this.renderer.material.mainTexture=newTex;
			
		}
		
		
	}

	/// <summary>
	/// Texture comes before scaling because GetAutomaticScale reads TextureIfUsed for the aspect
	/// ratio.
	/// </summary>
	virtual public void Start ()
	{
		bool TrueBec=true;
		
		if(TextureIfUsed!=null)
		SetTexture();
		
		if(AutomaticScaling==TrueBec)
		GetAutomaticScale();
	
		if(ScalePosition==TrueBec)
		CalculateLocation();
	}
	
	virtual public void Update ()
	{
		
	}
	
	
	
	
	virtual public void GetAutomaticScale()
	{
		Camera CamInUse = Camera.main;
		
		if(SpecificCamIfNeeded!=null)
		CamInUse=SpecificCamIfNeeded;
		
		float AspectRatioIf=1;
		
		if(TextureIfUsed!=null)
		{
			// With OriginalSizeUsed set, the aspect comes from OriginalSize instead of the
			// texture's pixel size.
			if(OriginalSizeUsed==false)
			AspectRatioIf = ((float)TextureIfUsed.width+0)/((float)TextureIfUsed.height+0);
			else
			AspectRatioIf = (OriginalSize.x+0)/(OriginalSize.y+0);
			
			
			Vector3 aWorldCoord = CamInUse.ScreenToWorldPoint(new Vector3(0 + Screen.width*1,0+Screen.height*1,CamInUse.nearClipPlane));
			Vector3 bWorldCoord = CamInUse.ScreenToWorldPoint(new Vector3(0 + Screen.width*0,0+Screen.height*0,CamInUse.nearClipPlane));
			
			
			// The screen's world width at the near plane is divided into 300 units. A 0.6-wide
			// view gives 0.002, so a 256×128 texture (aspect 2) at ObjectSize 1 gets X 0.004 and Z
			// 0.002.
			float scaleIf = (aWorldCoord.x-bWorldCoord.x)/300;
			
			// Caps the scale so a wide view does not enlarge the object past this size.
			if(scaleIf>.00251665496826171875f)
			scaleIf = .00251665496826171875f;
			
			float newScaleX = ObjectSize * (1*scaleIf)*AspectRatioIf;
			
			Vector3 scaleX = transform.localScale;
			scaleX.x = newScaleX;
			transform.localScale = scaleX;
			
			float newScaleZ = ((1) * (ObjectSize*1) * (scaleIf));
			
			Vector3 scaleZ = transform.localScale;
			scaleZ.z = newScaleZ;
			transform.localScale = scaleZ;
		}
		else
		{
			// With no texture, both axes fall back to a fixed 0.1.
			float newScaleX = 0.1f;
			
			Vector3 scaleX = transform.localScale;
			scaleX.x = newScaleX;
			transform.localScale = scaleX;
			
			float newScaleZ = 0.1f;;
			
			Vector3 scaleZ = transform.localScale;
			scaleZ.z = newScaleZ;
			transform.localScale = scaleZ;
		}
	}
	
	virtual public void CalculateLocation()
	{
		Camera CamInUse = Camera.main;
		
		
		if(SpecificCamIfNeeded!=null)
		CamInUse=SpecificCamIfNeeded;
		
		
		Vector3 coordIf = new Vector3();
		if(ParentIfAny==null)
		{
			coordIf = CamInUse.ScreenToWorldPoint(new Vector3(0 + (PositionIndent.x*Screen.width),0 + (PositionIndent.y*Screen.height),CamInUse.nearClipPlane));
			
			Vector3 posX = transform.position;
			posX.x = coordIf.x;
			transform.position = posX;
			Vector3 posY = transform.position;
			posY.y = coordIf.y;
			transform.position = posY;
			
		}
		else
		{
			// The parent's world position is turned into screen pixels, so PositionIndent becomes
			// an offset from the parent in screen fractions.
			Vector3 parentpos = CamInUse.WorldToScreenPoint(ParentIfAny.position);
			
			coordIf = CamInUse.ScreenToWorldPoint(new Vector3(parentpos.x + (PositionIndent.x*Screen.width),parentpos.y + (PositionIndent.y*Screen.height),CamInUse.nearClipPlane));
			
			Vector3 posX = transform.position;
			posX.x = coordIf.x;
			transform.position = posX;
			Vector3 posY = transform.position;
			posY.y = coordIf.y;
			transform.position = posY;
		}
		
		
		Vector3 posZ = transform.position;
		// Z is offset 0.002 from the near-clip point's world z, plus ObjectDepth, letting objects
		// be layered by depth.
		posZ.z = coordIf.z+0.002f + ObjectDepth;
		transform.position = posZ;
		
	}

	/// <summary>
	/// The clicked flag wins even when ClickedTextureIfUsed is null. Otherwise the down flag picks
	/// DownTextureIfUsed when one is set, else the base texture.
	/// </summary>
	virtual public void SetTexture()
	{
		if(ButtonClickedIfAble==false)
		{
			if(ButtonDownIfAble==false)
			{
				this.renderer.material.mainTexture=TextureIfUsed;
			}
			else
			{
				if(DownTextureIfUsed==null)
				this.renderer.material.mainTexture=TextureIfUsed;
				else
				this.renderer.material.mainTexture=DownTextureIfUsed;
			}
		}
		else
		{
			this.renderer.material.mainTexture=ClickedTextureIfUsed;
			
		}
	}
}
