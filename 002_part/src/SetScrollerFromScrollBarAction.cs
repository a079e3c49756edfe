/*
 * Pushes a slider's value into a scroller as a scroll percent, on the Y axis when setScrollInY is
 * true and otherwise X, provided both references are set.
 */
using UnityEngine;

[System.Serializable]
public class SetScrollerFromScrollBarAction : BaseAction 
{
	public SliderActionCaller scrollBar;
	public bool setScrollInY;
	public ScrollerActionCaller tagetScroller;

	public SetScrollerFromScrollBarAction() 
	{
		setScrollInY = true;
	}
	
	public override void OnAction() 
	{
		if(scrollBar != null && tagetScroller != null)
		{	
			tagetScroller.SetScrollPositionFromPercent((float)scrollBar.GetSliderValue(), setScrollInY);
		}
	}
}
