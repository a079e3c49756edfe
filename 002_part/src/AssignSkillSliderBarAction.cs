/*
 * Keeps a whole-number point count in step with a slider's 0-to-1 value and, when the slider acts,
 * tells whichever menu is assigned that the bar with this sliderIndex moved.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AssignSkillSliderBarAction : BaseAction
{
    public SliderActionCaller slider;
    public MainMenuparent mainMenu;
	public AddPilotHandle mobileMainMenu;
    public int sliderIndex = 0;
    public double maxNumberOfPoints=10;
    public int currentNumberOfPoints = 0;

    private int pointLimit = 0;
	
	override public void  OnAction()
    {
        if (slider == null)
            return;

        
		CalculatePoints();
		
		if(mainMenu!=null)
        mainMenu.SkillBarMoved(sliderIndex);
		
		if(mobileMainMenu!=null)
		mobileMainMenu.SkillBarMoved(sliderIndex);
	}
	
	virtual public void  SetCurrentPoints(int pts)
    {
        // Capping at the maximum keeps the slider value at no more than 1.
        if (pts > maxNumberOfPoints)
            pts = (int)maxNumberOfPoints;
		
        // Points map onto the slider's range, so 4 of 10 points gives 0.4. CalculatePoints then
        // reads it back and rounds 10 × 0.4 to 4.
        float sliderValue = (float)(1f / maxNumberOfPoints * pts);
        slider.SetSliderValue(sliderValue);

        CalculatePoints();
	}
	
	virtual public void  CalculatePoints()
    {
        if (slider == null)
            return;
		
        currentNumberOfPoints = Mathf.RoundToInt((float)(maxNumberOfPoints * slider.GetSliderValue()));
    }
	
	virtual public void  SetPointLimit(int limit)
    {
        pointLimit = limit;
	}
}
