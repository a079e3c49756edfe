using System;
using UnityEngine;

[Serializable]
public class SetSplashScreenLogoList : MonoBehaviour
{
	
	public GameObject betaWatermarks;
	public GameObject releaseWatermarks;
	
	public GameObject betaWatermarksMobile;
	public GameObject releaseWatermarksMobile;
	
	
	/// <summary>
	/// PC and mobile builds each show a release or beta watermark, depending on showQuatetroLogo.
	/// Every referenced object must be assigned.
	/// </summary>
	public virtual void OnEnable()
	{
		bool is_true = true;
		if (GlobalVars.BuildDevice() == buildDevices.PC)
		{
			if (GlobalVars.showQuatetroLogo == is_true)
			{
				this.releaseWatermarks.SetActive(true);
			}
			else
			{
				this.betaWatermarks.SetActive(true);
			}
		}
		else
		{
			if (GlobalVars.showQuatetroLogo == is_true)
			{
				this.releaseWatermarksMobile.SetActive(true);
			}
			else
			{
				this.betaWatermarksMobile.SetActive(true);
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
	
}
