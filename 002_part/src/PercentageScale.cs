using UnityEngine;

 /// <summary>
 /// Sizes this bar to CurrentPercent of the background bar's width, left-aligned, and lays out the
 /// left and right buttons to fill it.
 /// </summary>
 [System.Serializable]
 public class PercentageScale : MonoBehaviour
{

	
	public float CurrentPercent = 100;
	public Transform BaseBackgroundBar;
	public Transform ButtonLeftSide;
	public Transform ButtonRightSide;
	
	float OriginalScalex;
	
	
	public virtual void Start (){

	SetSize();
	}
	public virtual void OnEnable (){
	SetSize();
		
	}
	public virtual void Update (){
	SetSize();
	}
	public virtual void SetSize (){
		
		// Equal to background width × CurrentPercent / 100, e.g. width 4 at 50 percent gives 2.
		// CurrentPercent of 0 divides to infinity, so the result is zero.
		float f_Temp = BaseBackgroundBar.localScale.x / (100 / CurrentPercent);
		
		Vector3 V3Temp;
		
	
	       V3Temp = transform.localScale;
		V3Temp.x = f_Temp;
		transform.localScale = V3Temp;
		
		
		// Moves the bar's centre left by half the unused width so its left edge lines up with the
		// background's left edge.
		float f_Temp2 = (BaseBackgroundBar.position.x-(((BaseBackgroundBar.renderer.bounds.size.x-transform.renderer.bounds.size.x) / 2))) ;
		Vector3 V32Temp2;
		V32Temp2 = transform.position;
		V32Temp2.x = f_Temp2;
		transform.position = V32Temp2;
		
		float f_Temp3 = (BaseBackgroundBar.position.x-(((BaseBackgroundBar.renderer.bounds.size.x-transform.renderer.bounds.size.x) / 2))) ;
		Vector3 V3Temp3;
		V3Temp3 = ButtonLeftSide.position;
		V3Temp3.x = f_Temp3;
		ButtonLeftSide.position = V3Temp3;
		
		float f_Temp4 = BaseBackgroundBar.localScale.x / (100 / CurrentPercent);
		Vector3 V3Temp4;
		V3Temp4 = ButtonLeftSide.localScale;
		V3Temp4.x = f_Temp4;
		ButtonLeftSide.localScale = V3Temp4;
		
		// The right button takes the remaining width, so both buttons together span the
		// background.
		float f_Temp5 = (BaseBackgroundBar.localScale.x - ButtonLeftSide.localScale.x);
		Vector3 V3Temp5;
		V3Temp5 = ButtonRightSide.localScale;
		V3Temp5.x = f_Temp5;
		ButtonRightSide.localScale = V3Temp5;
		
		// Places the right button so it starts where the left button ends.
		float f_Temp6 = (ButtonLeftSide.position.x+ButtonLeftSide.renderer.bounds.size.x/2 + ButtonRightSide.renderer.bounds.size.x / 2) ;
		Vector3 V3Temp6;
		V3Temp6 = ButtonRightSide.position;
		V3Temp6.x = f_Temp6;
		ButtonRightSide.position = V3Temp6;
		
	}
	
	
	public virtual void  Main (){}
	
}
