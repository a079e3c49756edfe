/*
 * Reports a configured part and state to a SliderHighlightManager when triggered, and does nothing
 * when no manager is set.
 */
using UnityEngine;
[System.Serializable]
public class SliderHighlightItemAction : BaseAction
{

	public SliderHighlightManager sliderHighlightManager;
	
	public SliderItem thisSliderPart = SliderItem.LEFT;

	public SliderItemState thisSliderState = SliderItemState.UP;

    public override void OnAction()
    {

		if(sliderHighlightManager != null)
			sliderHighlightManager.SetCurrentState( thisSliderPart, thisSliderState);
        
    }
}
