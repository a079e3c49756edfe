/*
 * Scales and places a fill bar and two side pieces so the bar covers CurrentPercent of the
 * background bar's width, recomputed at Start, on enable and every frame. The fill and the left
 * piece get width base times percent over 100 and sit at the background's left edge, measured from
 * renderer bounds. The right piece takes the remaining scale and sits just right of the left
 * piece.
 */
using UnityEngine;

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
		
		// Example: a background scale of 4 at 25 percent gives 100/25 = 4, so the width is 1; at 0
		// percent the float division gives infinity and the width becomes 0.
		float barWidth = BaseBackgroundBar.localScale.x / (100 / CurrentPercent);
		
		Vector3 barScale;
		
	
	       barScale = transform.localScale;
		barScale.x = barWidth;
		transform.localScale = barScale;
		
		
		// Left-aligns by shifting from the background centre by half the difference of the two
		// rendered widths; widths 8 and 2 give centre minus 3.
		float barX = (BaseBackgroundBar.position.x-(((BaseBackgroundBar.renderer.bounds.size.x-transform.renderer.bounds.size.x) / 2))) ;
		Vector3 barPosition;
		barPosition = transform.position;
		barPosition.x = barX;
		transform.position = barPosition;
		
		float leftButtonX = (BaseBackgroundBar.position.x-(((BaseBackgroundBar.renderer.bounds.size.x-transform.renderer.bounds.size.x) / 2))) ;
		Vector3 leftButtonPosition;
		leftButtonPosition = ButtonLeftSide.position;
		leftButtonPosition.x = leftButtonX;
		ButtonLeftSide.position = leftButtonPosition;
		
		float leftButtonWidth = BaseBackgroundBar.localScale.x / (100 / CurrentPercent);
		Vector3 leftButtonScale;
		leftButtonScale = ButtonLeftSide.localScale;
		leftButtonScale.x = leftButtonWidth;
		ButtonLeftSide.localScale = leftButtonScale;
		
		// Remainder of the background scale, 4 - 1 = 3 in the example above, so the two pieces
		// together span the background.
		float rightButtonWidth = (BaseBackgroundBar.localScale.x - ButtonLeftSide.localScale.x);
		Vector3 rightButtonScale;
		rightButtonScale = ButtonRightSide.localScale;
		rightButtonScale.x = rightButtonWidth;
		ButtonRightSide.localScale = rightButtonScale;
		
		// Adding half of each width to the left piece's centre puts the right piece edge to edge
		// with it.
		float rightButtonX = (ButtonLeftSide.position.x+ButtonLeftSide.renderer.bounds.size.x/2 + ButtonRightSide.renderer.bounds.size.x / 2) ;
		Vector3 rightButtonPosition;
		rightButtonPosition = ButtonRightSide.position;
		rightButtonPosition.x = rightButtonX;
		ButtonRightSide.position = rightButtonPosition;
		
	}
	
	
	public virtual void  Main (){}
	
}
