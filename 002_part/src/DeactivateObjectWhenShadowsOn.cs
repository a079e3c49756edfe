/*
 * Each time this component is enabled, it deactivates its own GameObject if the name of the
 * current quality level matches any entry in shadowQualitySettings.
 */
using System;
using UnityEngine;

[Serializable]
public class DeactivateObjectWhenShadowsOn : MonoBehaviour
{
	public string[] shadowQualitySettings;

	public virtual void OnEnable()
	{
		string text = QualitySettings.names[QualitySettings.GetQualityLevel()];
		for (int i = 0; i < shadowQualitySettings.Length; i++)
		{
			if (shadowQualitySettings[i] == text)
			{
				((Component)this).gameObject.SetActive(false);
			}
		}
	}
}
