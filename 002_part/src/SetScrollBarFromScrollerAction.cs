/*
 * Copies a scroller's position onto a slider, inverted: a scroll percent of 0.25 on the chosen
 * axis sets the slider to 0.75. Nothing happens unless both references are set.
 */
using UnityEngine;

[System.Serializable]
public class SetScrollBarFromScrollerAction : BaseAction 
{
	public ScrollerActionCaller scoller;
	public bool getScrollInY;
	public SliderActionCaller tagetScrollBar;

	public SetScrollBarFromScrollerAction() 
	{
		getScrollInY = true;
	}
	
	public override void OnAction() 
	{
		if(scoller != null && tagetScrollBar != null)
		{
			if(getScrollInY)
				tagetScrollBar.SetSliderValue(1 - scoller.currentScrollPercent.y);
			else
				tagetScrollBar.SetSliderValue(1 - scoller.currentScrollPercent.x);
		}
	}
}
