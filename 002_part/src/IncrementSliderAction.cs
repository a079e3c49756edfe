/*
 * Adds inctementAmmount to the slider. For a points slider, positive steps are skipped when the
 * linked menu has no free points left.
 */
using UnityEngine;

public class IncrementSliderAction : BaseAction 
{
	public SliderActionCaller slider;
	public float inctementAmmount;
	public bool pointsSlider;
	public MainMenuparent gameMenu;
	
	public override void OnAction ()
	{
		if (this.pointsSlider && this.inctementAmmount > 0)
		{
			if(this.gameMenu != null && this.gameMenu.FreePoints <= 0)
			{
				return;
			}
		}
		if (this.slider != null)
			this.slider.IncrenentSliderValue(this.inctementAmmount);

	}
}
