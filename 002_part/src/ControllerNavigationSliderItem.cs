/*
 * Slider variant of the navigation item: up and down still move between items, while left and
 * right change the slider by sliderChangeAmmount instead of navigating. A single press steps once
 * and resets the hold timer. DoLongPressNavigation, called while the direction is held, repeats
 * the step after firstHoldTimeGap. After that, the gap moves from maxHoldTimeGap toward
 * minHoldTimeGap over speedUpTime, shaped by speedUpGraph.
 */
using UnityEngine;

[RequireComponent(typeof(ButtonActionCaller))]
public class ControllerNavigationSliderItem : ControllerNavigationItem 
{
	public SliderActionCaller slider;
	public float sliderChangeAmmount;
	
	public float firstHoldTimeGap;
	public float minHoldTimeGap;
	public float maxHoldTimeGap;
	private float holdTimeGap;
	
	public float speedUpTime;
	private float currentSpeedUpTime;
	
	public AnimationCurve speedUpGraph;
	
	private bool startHolderTime;	
	private float pressTime;
	
	public ControllerNavigationSliderItem ()
	{
		this.sliderChangeAmmount = 0.01f;
		this.firstHoldTimeGap = 0.5f;
		this.minHoldTimeGap = 0.01f;
		this.maxHoldTimeGap = 0.005f;
		this.holdTimeGap = 0.01f;
		this.speedUpTime = 0.5f;
		this.currentSpeedUpTime = 0.5f;
		this.speedUpGraph = new AnimationCurve ();
	}
	
	public override ControllerNavigationItem TryNavigation (NavigationDirection direction)
	{
		// With no slider set, this returns null rather than this item.
		if (this.slider == null) {
			Debug.Log ("Slider is null, set slider in inspector");
			return null;
		}
		
		switch (direction) {
		case NavigationDirection.UP:
			if (this.nextUp != null) {
				return this.nextUp;
			}
			break;
		
		case NavigationDirection.RIGHT:
			this.slider.IncrenentSliderValue (this.sliderChangeAmmount);
			// Pushes the first repeat firstHoldTimeGap into the future (0.5 s with the defaults)
			// and holds the speed-up ramp until that repeat fires.
			this.pressTime = Time.time + this.firstHoldTimeGap;
			this.currentSpeedUpTime = 0;
			this.holdTimeGap = Mathf.Lerp (this.maxHoldTimeGap, this.minHoldTimeGap, this.currentSpeedUpTime);
			this.startHolderTime = false;
			return this;
		
		case NavigationDirection.DOWN:
			if (this.nextDown != null) {
				return this.nextDown;
			}
			break;
		
		case NavigationDirection.LEFT:
			this.slider.IncrenentSliderValue (-this.sliderChangeAmmount);
			this.pressTime = Time.time + this.firstHoldTimeGap;
			this.currentSpeedUpTime = 0;
			this.holdTimeGap = Mathf.Lerp (this.maxHoldTimeGap, this.minHoldTimeGap, this.currentSpeedUpTime);
			this.startHolderTime = false;
			return this;
		}
		
		return this;
	}
	
	public override void DoLongPressNavigation (NavigationDirection direction)
	{
		if (this.slider == null) {
			Debug.Log ("Slider is null, set slider in inspector");
			return;
		}
		
		// The ramp only advances after the first repeat has fired. The curve input is
		// currentSpeedUpTime / speedUpTime, in the range 0 to 1; with speedUpTime 0.5 and 0.25 s
		// held, the curve is read at 0.5.
		if (this.startHolderTime) {
			this.currentSpeedUpTime += Time.deltaTime;
			this.currentSpeedUpTime = Mathf.Clamp (this.currentSpeedUpTime, 0, this.speedUpTime);
			this.holdTimeGap = Mathf.Lerp (this.maxHoldTimeGap, this.minHoldTimeGap, this.speedUpGraph.Evaluate (1f / this.speedUpTime * this.currentSpeedUpTime));
		}
		
		switch (direction) {
		case NavigationDirection.RIGHT:
			if (Time.time - this.pressTime > this.holdTimeGap) {
				this.slider.IncrenentSliderValue (this.sliderChangeAmmount);
				this.pressTime = Time.time;
				this.startHolderTime = true;
			}
			break;
		
		case NavigationDirection.LEFT:
			if (Time.time - this.pressTime > this.holdTimeGap) {
				this.slider.IncrenentSliderValue (-this.sliderChangeAmmount);
				this.pressTime = Time.time;
				this.startHolderTime = true;
			}
			break;
		}
	} 
}
