/*
 * Each frame, in edit mode as well as play, this sizes and places a textured quad so that it keeps
 * its screen position and proportion at any resolution. Update runs the steps in a set order. The
 * texture's aspect ratio is measured first, because the scale step multiplies by it. The scale
 * then comes from the camera's visible width, and the position from a screen point.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public partial class ButtonScale : MonoBehaviour
{
	//OLD CODE
	public bool Reposition=true;
	public float BackgroundPush;
	public Vector2 Indent;
	public float Layer = 0.002f;
	
	//New!
	public Vector2 RelativePosition;
	public bool AutomaticScaling=true;
	public float ObjectSize=1;
	public bool UseTexture=true;
	public Texture2D ButtonTexture;
	public Texture2D ButtonTextureDown;
	public bool ButtonDown=false;
	public Texture2D NoTexture;
	public string TextString=string.Empty;
	public Font FontUsed;
	public Color FontColor;
	public int LocalFontSize;
	public Transform ButtonObject;
	
	private float AspectRatioCalculated;
	private Transform TextObject;
	

	
	public FontPosition state;
	public Vector2 TextOffset=new Vector2(0,0);
	public bool WrapText = false;
	public int Wraplength=10;
	
	public TextMesh wallTxt;

	// Update is called once per frame
	public void Update()
	{
		CalculateRatio();
		CalculateScaleBasedOnRoom();
		CalculateLocation();
		DealWithText();

	}

	
	public void CalculateRatio()
	{
		if( UseTexture == true )
		{
			if( ButtonTexture != null )
			{
				float Width = ButtonTexture.width;
				float Height = ButtonTexture.height;
				// A 256 by 128 texture gives 2, so the quad's x scale is twice its z scale. If
				// UseTexture is on but there is no ButtonTexture, the previous ratio is kept, and
				// that ratio starts at 0.
				AspectRatioCalculated = Width/Height;
				if( ButtonDown == false )
					GetComponent<Renderer>().material.mainTexture = ButtonTexture;
				else
					GetComponent<Renderer>().material.mainTexture = ButtonTextureDown;
			}
		}
		else
		{
			AspectRatioCalculated = 1;
			GetComponent<Renderer>().material.mainTexture = NoTexture;
		}
	}
	
	public void CalculateScaleBasedOnRoom()
	{
		Vector3 point1 = Camera.main.ScreenToWorldPoint(new Vector3(0+(1f)*Screen.width, 0+(1f)*Screen.height, Camera.main.nearClipPlane));
		Vector3 point2 = Camera.main.ScreenToWorldPoint(new Vector3(0+(0f)*Screen.width, 0+(0f)*Screen.height, Camera.main.nearClipPlane));

		
		// This is the world width visible at the near plane, divided into 300 units, so a 0.6 wide
		// view gives 0.002. Larger results are capped, so the button stops growing on wide views.
		float newx = ((point1.x - point2.x)/300);
		
		
		if( newx > 0.002516655f ) //0.002516655. Default before multi rez.
			newx=0.002516655f ; // 1024 X 1280
//Use this for menu items
		wallTxt.transform.parent=null;
		transform.localScale = new Vector3(ObjectSize*(1f*newx)*AspectRatioCalculated,transform.localScale.y, transform.localScale.z);
		transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y, 1*(ObjectSize*1)*newx);
		
		
		wallTxt.transform.localScale = new Vector3( ObjectSize*(0.1f*newx)*AspectRatioCalculated ,wallTxt.transform.localScale.y, wallTxt.transform.localScale.z);
		wallTxt.transform.localScale = new Vector3( wallTxt.transform.localScale.x ,ObjectSize*(0.1f*newx)*AspectRatioCalculated, wallTxt.transform.localScale.z);
		wallTxt.transform.parent=transform;
	}
	

	public void CalculateLocation()
	{
		Camera CAM = Camera.main;
		// RelativePosition is a fraction of the screen and Indent is a pixel offset. Indent.y is
		// subtracted, so positive values move the button down.
		Vector3 point3 = CAM.ScreenToWorldPoint(new Vector3(0+RelativePosition.x*Screen.width+Indent.x, 0+RelativePosition.y*Screen.height+(-Indent.y), CAM.nearClipPlane));
		
		float newx = point3.x;
		float newy = point3.y;
		

		transform.position= new Vector3(newx,transform.position.y, transform.position.z);

		transform.position = new Vector3(transform.position.x,newy, transform.position.z);
		
		
		// This places the quad just beyond the near plane, and further back by BackgroundPush, so
		// it stays in front of the camera.
		float newz = point3.z+0.002f+BackgroundPush;
		
		transform.position = new Vector3(transform.position.x,transform.position.y, newz);
		
	}
}
