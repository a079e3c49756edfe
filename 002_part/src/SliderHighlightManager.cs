/*
 * Combines the UP, HOVER or DOWN state of three slider parts (left, right, slider) into one
 * highlight state and runs matching action lists for each part. SetCurrentState stores a part's
 * state and recomputes the combined state. Update runs SetActions only when that result differs
 * from the last one applied, so the lists run once per change. Start applies the NONE set.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class SliderHighlightManager : MonoBehaviour
{

	SliderHighLightState currentState = SliderHighLightState.NONE;
	SliderHighLightState lastState = SliderHighLightState.NONE;


	SliderItemState leftState = SliderItemState.UP;
	public List<BaseAction> onUpActionLeft = new List<BaseAction> ();
	public List<BaseAction> onHoverDownActionLeft = new List<BaseAction> ();
	public List<BaseAction> onDownActionLeft = new List<BaseAction> ();
	
	
	SliderItemState rightState = SliderItemState.UP;
	public List<BaseAction> onUpActionRight = new List<BaseAction> ();
	public List<BaseAction> onHoverDownActionRight = new List<BaseAction> ();
	public List<BaseAction> onDownActionRight = new List<BaseAction> ();


    SliderItemState sliderState = SliderItemState.UP;
    public List<BaseAction> onUpActionSlider = new List<BaseAction>();
    public List<BaseAction> onHoverDownActionSlider = new List<BaseAction>();
    public List<BaseAction> onDownActionSlider = new List<BaseAction>();

	
    public void Start()
    {

        SetActions(SliderHighLightState.NONE);
        
    }

    public void Update()
    {

      
        if (lastState != currentState)
        {
            SetActions(currentState);


        }
        
    }

	public void SetCurrentState( SliderItem target , SliderItemState state)
	{

		  //Set the desiered states
	   	if(target == SliderItem.LEFT)
			leftState = state;
		else if(target == SliderItem.RIGHT)
			rightState = state;
        else if(target == SliderItem.SLIDER)
            sliderState = state;
		
		CalculateOverAllState();

	}

	/// <summary>
	/// Any DOWN outranks any HOVER, and within each level left comes before right, then slider.
	/// Example: left HOVER with slider DOWN gives SLIDER_DOWN.
	/// </summary>
	void CalculateOverAllState()
	{
        if (leftState == SliderItemState.DOWN)
            currentState = SliderHighLightState.LEFT_DOWN;
        else if (rightState == SliderItemState.DOWN)
            currentState = SliderHighLightState.RIGHT_DOWN;
        else if (sliderState == SliderItemState.DOWN)
            currentState = SliderHighLightState.SLIDER_DOWN;
        else if (leftState == SliderItemState.HOVER)
            currentState = SliderHighLightState.LEFT_HOVER;
        else if (rightState == SliderItemState.HOVER)
            currentState = SliderHighLightState.RIGHT_HOVER;
        else if (sliderState == SliderItemState.HOVER)
            currentState = SliderHighLightState.SLIDER_HOVER;
        else
            currentState = SliderHighLightState.NONE;
	}

	/// <summary>
	/// Each case runs one list for each of the three parts. Recording lastState here is what stops
	/// Update from running the same set again every frame.
	/// </summary>
	void SetActions(SliderHighLightState state)
	{
		switch (state)
		{
			
			case SliderHighLightState.NONE:
			case  SliderHighLightState.LEFT_UP:
			case  SliderHighLightState.RIGHT_UP:
            case SliderHighLightState.SLIDER_UP:
                CallActions(onUpActionLeft);
                CallActions(onUpActionRight);
                CallActions(onUpActionSlider);

				break;
			
			case  SliderHighLightState.LEFT_DOWN:

                CallActions(onDownActionLeft);
                CallActions(onUpActionRight);
                CallActions(onUpActionSlider);
			    break;
			case  SliderHighLightState.LEFT_HOVER:
                CallActions(onHoverDownActionLeft);
                CallActions(onUpActionRight);
                CallActions(onUpActionSlider);
			    break;
			
			
			case SliderHighLightState.RIGHT_DOWN:
                CallActions(onUpActionLeft );
                CallActions(onDownActionRight);
                CallActions(onUpActionSlider);
                break;
			case  SliderHighLightState.RIGHT_HOVER:
                CallActions(onUpActionLeft);
                CallActions(onHoverDownActionRight);
                CallActions(onUpActionSlider);
			 break;
            case SliderHighLightState.SLIDER_DOWN:
                CallActions(onUpActionLeft);
                CallActions(onUpActionRight);
                CallActions(onDownActionSlider);
                break;
            case SliderHighLightState.SLIDER_HOVER:
                CallActions(onHoverDownActionLeft);
                CallActions(onHoverDownActionRight);
                CallActions(onHoverDownActionSlider);
                break;
        }

		lastState = currentState;
	}

	void CallActions(List<BaseAction> actions)
	{
		for(int i = 0;i < actions.Count;i++)
		{

			if(actions[i] != null)
				actions[i].OnAction();

		}

	}
}
