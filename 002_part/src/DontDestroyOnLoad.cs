/*
 * Marks its GameObject to survive scene loads whenever the component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroyOnLoad : MonoBehaviour
{
	public virtual void OnEnable()
	{
		UnityEngine.Object.DontDestroyOnLoad(((Component)this).gameObject);
	}
}
