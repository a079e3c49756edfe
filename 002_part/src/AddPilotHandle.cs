/*
 * Runs a two-page pilot-creation menu: a name page whose text comes from the device keyboard, and
 * a slider page where a fixed pool of skill points is spread over the skill sliders. StartMenu
 * resets the sliders, refills the pool and hides the create button. SkillBarMoved recounts the
 * pool whenever a bar moves and pulls the moved bar back if the total overspends. The keyboard
 * field is set from outside and polled each frame by Update, and the create button shows only once
 * the pool reaches zero.
 */
using UnityEngine;


[System.Serializable]
public class AddPilotHandle : MobileMenuHandle
{
	public MobileMenuManager mobileMenuManager;
	public GameObject namePage;
	public GameObject sliderPage;
	public TextMesh playerName;
	public string defaultName ;
	private bool cancelCalled;
	
	public GameObject continueButton;
	public TouchScreenKeyboard keyboard;
	
	public AssignSkillSliderBarAction[] skillSliders = new AssignSkillSliderBarAction[0];
	public int originalNumberOfPoints = 10;
	public int sliderStartPoints = 10;
	/// <summary>
	/// Points left to spread; clamped at zero after each recount, and a value of zero is what
	/// enables createPilotButton.
	/// </summary>
	private int remainingPoints = 5;
	
	
	public string pointsText = string.Empty;
	public TextMesh pointsTextMesh;
	
	public GameObject createPilotButton;
	public int nameCharLimit = 10;
	
	public override void StartMenu ()
	{
		base.StartMenu ();
		ResetBars();
		// The pool is refilled to the full originalNumberOfPoints without subtracting the sliders'
		// start values; the next SkillBarMoved recounts it from the bars.
		remainingPoints = originalNumberOfPoints;
		UpdateRemainingPointsText();
		if(createPilotButton!=null)
			createPilotButton.SetActive(false);
		
		if(namePage!=null)
			namePage.SetActive(true);
		if(sliderPage!=null)
			sliderPage.SetActive(false);
		
		if(playerName!=null)
		{
			playerName.text = defaultName;
			// Hiding and then showing makes Continue match the default name, visible only when
			// that name is non-empty.
			HideMenuButtons();
			ShowMenuButtons();
		}
		
		if(mobileMenuManager!=null)
			mobileMenuManager.StartTutorialSection(menuName);
	}
	
	public override void EndMenu ()
	{
		base.EndMenu ();
	}
	
	/// <summary>
	/// While the device keyboard is open its text, trimmed, is the name and the menu buttons are
	/// hidden; once it is done they show again (Continue only with a name).
	/// </summary>
	public virtual void Update ()
	{
		if(keyboard!=null)
		{
			playerName.text = RemoveBadCharacters(keyboard.text);
			if(keyboard.done)
			{
				keyboard = null;
				ShowMenuButtons();
			}
			else
				HideMenuButtons();
		}
	}
	
	void HideMenuButtons()
	{
		if(continueButton!=null)
			continueButton.SetActive(false);
	}
	
	void ShowMenuButtons()
	{
		// This never hides Continue, so a shown button stays shown until HideMenuButtons runs.
		if(playerName.text.Length>0 && continueButton!=null)
			continueButton.SetActive(true);
	}
	
	string RemoveBadCharacters(string inputString)
	{
		// Only truncation happens here; with a limit of 10, a 14-character input keeps its first
		// 10 characters.
		if(inputString.Length >nameCharLimit)
		{
			inputString = inputString.Remove(nameCharLimit, inputString.Length - nameCharLimit);
		}
		return inputString;
	}
	
	public virtual void SkillBarMoved (int barIndex )
	{
		if(barIndex < skillSliders.Length)
		{
			if(barIndex >=0)
			{
				// Sums every non-null slider; the pool left is originalNumberOfPoints minus this
				// total.
				int newScore = 0;
				for(int i = 0; i < skillSliders.Length; i ++)
				{
					if(skillSliders[i]!=null)
						newScore += skillSliders[i].currentNumberOfPoints;
				}
				
				remainingPoints = originalNumberOfPoints - newScore;
				
				if(skillSliders[barIndex] !=null)
				{
					// Example: with a pool of 10 and bars at 4, 3 and 5 after moving the third,
					// the total is 12 and remaining is -2, so the moved bar is set to 5 - 2 = 3.
					if(remainingPoints <0)
					{
						skillSliders[barIndex].SetCurrentPoints(skillSliders[barIndex].currentNumberOfPoints - Mathf.Abs(remainingPoints));
					}
				}
				
				// A negative value is clamped to zero here rather than recounted, so the text and
				// the create button see 0 after an overspend.
				if(remainingPoints <= 0)
				{
					remainingPoints = 0;
				}
				
				UpdateRemainingPointsText();
			}
		}
	}
	
	public virtual void ResetBars()
	{
		for(int i = 0; i < skillSliders.Length; i ++)
		{
			if(skillSliders[i]!=null)
				skillSliders[i].SetCurrentPoints(sliderStartPoints);
		}
	}
	
	public virtual void UpdateRemainingPointsText ()
	{
		if(pointsTextMesh!=null)
			pointsTextMesh.text = Translator.GetText(pointsText) + " " + remainingPoints.ToString();
		
		if(createPilotButton!=null)
		{
			// Creating is allowed only when every point is spent.
			if(remainingPoints <=0)
			{
				createPilotButton.SetActive(true);
			}else{
				createPilotButton.SetActive(false);
			}
		}
	}
}
