/*
 * Tints a renderer's material from the slider value using a piecewise gradient. colorList entries
 * are read as control points in ascending val order, and at least two are needed.
 */
using UnityEngine;

[System.Serializable]
public class TintSliderBarAction : BaseAction
{

	[System.Serializable]
	public class ColorValue{
		
		public float val;
		public Color col = Color.red;
	}

	public SliderActionCaller slider;
	
	public Renderer targetRenderer;
	
	public ColorValue[] colorList = new ColorValue[0];

	
	
	public void OnEnable()
	{
	 	OnAction();
	}
	public override void OnAction()
	{

		if(slider != null && targetRenderer != null && colorList.Length > 1 && targetRenderer.material != null)
		{
		
			float val = (float)slider.GetSliderValue();
		
		// The first pair of entries whose range holds the value decides the colour. Example: 0 red
		// and 1 blue with value 0.25 gives a 25% blend. A value outside every pair leaves the
		// colour as it was.
		for(int i = 0;i < colorList.Length-1;i++)
			{
				if(val >= colorList[i].val && val <= colorList[i+1].val)
				{
					float s = Mathf.InverseLerp( colorList[i].val , colorList[i+1].val , val);
					
					targetRenderer.material.color = Color.Lerp(colorList[i].col , colorList[i+1].col , s);
					break;
				}
			}
		}
	}
}
