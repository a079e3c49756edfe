/*
 * A touch-driven slider whose value stays inside a range within 0 to 1. It lays out a bar image
 * and an end cap between two points and runs the onValueChange actions. CallerUpdate takes the
 * first touch in the receiver that began on its collider, follows that ID until the receiver drops
 * it, then lets go. SetsliderValFromTouch turns the touch's screen position into a fraction of the
 * touch area, snapping to steps if needed. SetSliderValue clamps the value, stores it and moves
 * the visuals.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class SliderActionCaller : BaseCaller
{

    public int numberOfSteps;

    
    public double sliderMinValue = 0;
    public double sliderMaxValue = 1;

    public Transform sliderRightpoint;
    public Transform sliderLeftpoint;
    public Transform sliderImageTrans;
    public Transform sliderEndCapTrans;


    public BoxCollider touchArea;
    public Camera touchCamera;


    public List<BaseAction> onValueChange = new List<BaseAction>();


    public bool hideEndCap = true;
    public double hideCapDist = 0.04f;

    double currentSliderValue = 0.5f;
    int currentTouchID = -1;

    
    public bool vertical ;


    /// <summary>
    /// Sets up the visuals at the starting value of 0.5 as soon as the slider is enabled.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        SetSliderValue(currentSliderValue);

        if (numberOfSteps < 0)
            numberOfSteps = 0;

    }


    /// <summary>
    /// Positive or zero steps are always applied. Negative steps are applied only while above the
    /// minimum, and SetSliderValue clamps the result. The actions run even when clamping leaves the
    /// value unchanged.
    /// </summary>
    public void IncrenentSliderValue(double val)
    {
        if (val >= 0 || GetSliderValue() > sliderMinValue)
        {
            SetSliderValue(GetSliderValue() + val);

            CallValueChangedActions();
        }
    }

    public double GetSliderValue()
    {
        return currentSliderValue;
    }

    /// <summary>
    /// The range bounds are fixed up on every call: the minimum goes into 0 to 1, then the maximum
    /// is raised to at least the minimum and kept in 0 to 1.
    /// </summary>
    public void SetSliderValue(double val)
    {
        if (sliderMinValue < 0)
            sliderMinValue = 0;

        if (sliderMinValue > 1)
            sliderMinValue = 1;


        if (sliderMaxValue < sliderMinValue)
            sliderMaxValue = sliderMinValue;

        if (sliderMaxValue < 0)
            sliderMaxValue = 0;
        if (sliderMaxValue > 1)
            sliderMaxValue = 1;



        // The value is clamped and stored only when both endpoints are assigned. Without them the
        // call leaves currentSliderValue unchanged.
        if (sliderRightpoint != null && sliderLeftpoint != null)
        {

            if (val < sliderMinValue)
                val = sliderMinValue;

            if (val > sliderMaxValue)
                val = sliderMaxValue;






            // Example: left x = -1 and right x = 3 give distance 4. A value of 0.25 gives bar
            // width 1, with the bar centre at -1 + 0.5 = -0.5 and the end cap at -1 + 1 = 0.
            float distance = sliderRightpoint.localPosition.x - sliderLeftpoint.localPosition.x;
            double sliderVal = distance * val;


            if (sliderImageTrans != null)
            {

                Vector3 imageScale = sliderImageTrans.localScale;
                imageScale.x = (float)sliderVal;
                sliderImageTrans.localScale = imageScale;

                Vector3 imagePosition = sliderImageTrans.localPosition;
                imagePosition.x = (float)(sliderVal * 0.5f + sliderLeftpoint.localPosition.x);
                sliderImageTrans.localPosition = imagePosition;
            }


            if (sliderEndCapTrans != null)
            {



                if (hideEndCap)
                {
                    // With hideCapDist 0.04, the cap is hidden below 0.04 and above 0.96. Its
                    // position is updated either way.
                    if (val < hideCapDist || val > 1 - hideCapDist)
                    {
                        sliderEndCapTrans.gameObject.SetActive(false);



                        Vector3 capPosition = sliderEndCapTrans.localPosition;
                        capPosition.x = (float)(sliderVal + sliderLeftpoint.localPosition.x);
                        sliderEndCapTrans.localPosition = capPosition;

                    }
                    else
                    {
                        sliderEndCapTrans.gameObject.SetActive(true );



                        Vector3 capPosition = sliderEndCapTrans.localPosition;
                        capPosition.x = (float)(sliderVal + sliderLeftpoint.localPosition.x);
                        sliderEndCapTrans.localPosition = capPosition;

                    }
                }
                else
                {


                    Vector3 capPosition = sliderEndCapTrans.localPosition;
                    capPosition.x = (float)(sliderVal + sliderLeftpoint.localPosition.x);
                    sliderEndCapTrans.localPosition = capPosition;


                }

            }

            currentSliderValue = val;



        }


    }


    public override void CallerUpdate()
    {


        // currentTouchID -1 means no touch is being followed. Only a touch that began on the
        // collider can be taken. Stationary touches neither move the value nor run the actions.
        if (inputReciver.currentTouches.Count > 0)
        {

            //check if were not tacking this one
            if (currentTouchID == -1)
            {
                for (int i = 0; i < inputReciver.currentTouches.Count; i++)
                {
                    // The currentTouchID check keeps only the first matching touch in list order.
                    // Later touches in the same pass are ignored.
                    if (inputReciver.currentTouches[i].touchStartOnCollider && currentTouchID == -1 )
                    {

                        currentTouchID = inputReciver.currentTouches[i].touchID;

                       


                        if (inputReciver.currentTouches[i].touchPhase != TouchPhase.Stationary)
                        {
                            SetsliderValFromTouch(inputReciver.currentTouches[i]);

                            CallValueChangedActions();
                        }
                    

                    }


                }



            }
            else //we are currently tracking a touch
            {

                bool touchFound = false;
                for (int i = 0; i < inputReciver.currentTouches.Count; i++)
                {
                    if (inputReciver.currentTouches[i].touchID == currentTouchID)
                    {

                        touchFound = true;

                        if (inputReciver.currentTouches[i].touchPhase != TouchPhase.Stationary)
                        {
                            SetsliderValFromTouch(inputReciver.currentTouches[i]);

                            CallValueChangedActions();
                        }


                    }

                }

                // The followed ID has left the receiver's list, so the slider is released and may
                // take a new touch next pass.
                if (!touchFound)
                    currentTouchID = -1;


            }

        }
        else
        {
            //we reset it
            currentTouchID = -1;

        }




    }

  
    /// <summary>
    /// Both the touch area and the camera are needed, or nothing happens. The collider's
    /// world-space bounds corners are projected to screen space, and the x or y axis is used
    /// depending on vertical.
    /// </summary>
    void SetsliderValFromTouch(CustomReciverTouch touch)
    {
        if (touchArea != null && touchCamera != null)
        {


            double maxX = 0, minX = 0;
            double val = 0;
            if( vertical )
            {
                maxX = touchCamera.WorldToScreenPoint(touchArea.bounds.max).y;
                minX = touchCamera.WorldToScreenPoint(touchArea.bounds.min).y;


                val = Mathf.Clamp(touch.position.y, (float)minX, (float)maxX);

            }
            else
            {
                maxX = touchCamera.WorldToScreenPoint(touchArea.bounds.max).x;
                minX = touchCamera.WorldToScreenPoint(touchArea.bounds.min).x;


                val = Mathf.Clamp(touch.position.x, (float)minX, (float)maxX);

            }


            if (numberOfSteps <= 0)
            {


                SetSliderValue(Mathf.InverseLerp((float)minX, (float)maxX, (float)val));



            }
            else
            {

                // Snaps to the nearest multiple of 1/numberOfSteps. Example with 4 steps, step
                // size 0.25: 0.6 leaves remainder 0.1, which is at most 0.125, so it rounds down
                // to 0.5. 0.7 leaves 0.2, so it rounds up to 0.75.
                double minmax = Mathf.InverseLerp((float)minX, (float)maxX, (float)val);


                double stepSize = 1f / numberOfSteps;


                double thevalue = minmax % stepSize;
                if (thevalue <= stepSize * 0.5f)
                    minmax = minmax - thevalue;
                else
                    minmax = minmax + (stepSize - thevalue);

                SetSliderValue(minmax);

            }


        }

    }

    /// <summary>
    /// Null entries in the list are skipped.
    /// </summary>
    void CallValueChangedActions()
    {
        for(  int i = 0;i < onValueChange.Count;i++)
        {
            if(onValueChange[i] != null)
                onValueChange[i].OnAction();
        }
    }
}
