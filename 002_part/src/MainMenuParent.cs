/*
 * Tracks skill point allocation for a pilot being created, with one shared FreePoints balance.
 * Slider bars are checked against originalNumberOfPoints in SkillBarMoved, which pulls a bar back
 * when the total is over budget. Button presses move single points between Points1-4 and
 * FreePoints instead. SetUpSkillBars primes the sliders and then runs the budget check once.
 */
using UnityEngine;

[System.Serializable]

public class MainMenuparent : MonoBehaviour
{
    [HideInInspector]
    public int ButtonSellected;

    [HideInInspector]
    public int Points1;

    [HideInInspector]
    public int Points2;

    [HideInInspector]
    public int Points3;

    [HideInInspector]
    public int Points4;
    [HideInInspector]
    public int FreePoints = 5;

    /// <summary>
    /// Total budget that the slider points together may not exceed.
    /// </summary>
    public int originalNumberOfPoints = 5;

    public AssignSkillSliderBarAction[] skillSliders = new AssignSkillSliderBarAction[0];


    public virtual void LoadMenuState()
    {
        if (PlayerPrefs.GetString("MenuState") == string.Empty)
        {
        }
    }

    public virtual void LoadLastPlayer()
    {
    }
    /// <summary>
    /// Sets every slider that has a slider control to 40 points and a slider max of 1. It then
    /// calls SkillBarMoved(0) so FreePoints is recalculated and bar 0 is pulled back if the total
    /// is over budget.
    /// </summary>
    protected virtual void SetUpSkillBars()
    {

        for (int j = 0; j < skillSliders.Length; j++)
        {
            if (skillSliders[j] != null)
            {
                if (skillSliders[j].slider != null)
                {
                    skillSliders[j].SetCurrentPoints(40);
                    if (skillSliders[j].slider != null)
                        skillSliders[j].slider.sliderMaxValue = 1;
                }
            }
        }
        SkillBarMoved(0);
    }

    /// <summary>
    /// Calls CalculatePoints on each bar before reading currentNumberOfPoints, so the sum reflects
    /// the sliders' current positions. Null entries are skipped.
    /// </summary>
    public virtual int GetCurrentUsedPoints() 
    {
        int TotalUsed = 0;
        for (var i = 0; i < skillSliders.Length; i++)
        {
            if (skillSliders[i] != null)
            {
                skillSliders[i].CalculatePoints();
                TotalUsed += skillSliders[i].currentNumberOfPoints;
            }
        }
        return TotalUsed;
    }


    /// <summary>
    /// An index outside the slider array does nothing. When the bars use the whole budget or more,
    /// the moved bar is lowered by the overshoot: a budget of 5 with 7 used leaves -2, so that bar
    /// drops by 2. At exactly 0 the bar is set to its own value, and FreePoints never goes below
    /// zero.
    /// </summary>
    public virtual void SkillBarMoved(int barIndex)
    {
        if (barIndex < skillSliders.Length && barIndex >= 0)
        {
            int NumberOfPointsLeft = originalNumberOfPoints - GetCurrentUsedPoints();

            if (skillSliders[barIndex] != null && NumberOfPointsLeft <= 0)
            {
                //move the bar back
                skillSliders[barIndex].SetCurrentPoints(skillSliders[barIndex].currentNumberOfPoints - Mathf.Abs(NumberOfPointsLeft));
            }

            if (NumberOfPointsLeft <= 0)
            {
                FreePoints = 0;
            }
            else
            {
                FreePoints = NumberOfPointsLeft;
            }
        }
    }

    /// <summary>
    /// LeftRight false takes a point from the chosen skill and true adds one. Each step moves one
    /// point between that skill and FreePoints, so their sum stays the same. Nothing moves when the
    /// source is already 0, and SkillChanged outside 0-3 does nothing. The four skill checks run
    /// one after another despite their indentation.
    /// </summary>
    public virtual void SkillButtonPressed(bool LeftRight, int SkillChanged)
    {
                 if (SkillChanged == 0)
                    if (LeftRight == false)
                    {
                        if (Points1 > 0)
                        {
                            Points1--;
                            FreePoints++;
                        }
                    }
                    else
                    {
                        if (FreePoints > 0)
                        {
                            Points1++;
                            FreePoints--;
                        }
                    }
     
                    if (SkillChanged == 1)
                        if (LeftRight == false)
                        {
                            if (Points2 > 0)
                            {
                                Points2--;
                                FreePoints++;
                            }
                        }
                        else
                        {
                            if (FreePoints > 0)
                            {
                                Points2++;
                                FreePoints--;
                            }
                        }
    
                        if (SkillChanged == 2)
                            if (LeftRight == false)
                            {
                                if (Points3 > 0)
                                {
                                    Points3--;
                                    FreePoints++;
                                }
                            }
                            else
                            {
                                if (FreePoints > 0)
                                {
                                    Points3++;
                                    FreePoints--;
                                }
                            }
    
                            if (SkillChanged == 3)
                                if (LeftRight == false)
                                {
                                    if (Points4 > 0)
                                    {
                                        Points4--;
                                        FreePoints++;
                                    }
                                }
                                else
                                {
                                    if (FreePoints > 0)
                                    {
                                        Points4++;
                                        FreePoints--;
                                    }
                                }        
    }
}
