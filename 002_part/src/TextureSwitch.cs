/*
 * Switches to the Day, Dawn, Snow or Rain texture set whenever UpdatedSituation differs from
 * CurrentSituation. It walks every Renderer under each TargetParent. Each material that is an
 * instance of a MaterialsArray entry gets its main texture from the chosen set, at that entry's
 * index.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class TextureSwitch : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material[] MaterialsArray;

	public UnityEngine.Texture2D[] DayTextures;

	public UnityEngine.Texture2D[] DawnTextures;

	public UnityEngine.Texture2D[] SnowTextures;

	public UnityEngine.Texture2D[] RainTextures;

	public int CurrentSituation;

	public int UpdatedSituation;

	public UnityEngine.Transform[] TargetParent;

	public TextureSwitch()
	{
	}

	public virtual void Update()
	{
		// Runs once per change. CurrentSituation is updated first, so values outside 0–3 are
		// recorded but change no textures.
		if (this.CurrentSituation != this.UpdatedSituation)
		{
			this.CurrentSituation = this.UpdatedSituation;
			int I = 0;
			for (int parentCount = this.TargetParent.Length;
				I < parentCount;
				I++)
			{
				UnityEngine.Component[] comms = this.TargetParent[I].gameObject.GetComponentsInChildren(typeof(UnityEngine.Renderer));
				int R = 0;
				for (int rendererCount = comms.Length;
					R < rendererCount;
					R++)
				{
					int X = 0;
					for (int materialCount = ((UnityEngine.Renderer)comms[R]).materials.Length;
						X < materialCount;
						X++)
					{
						int I2 = 0;
						for (int switchableCount = this.MaterialsArray.Length;
							I2 < switchableCount;
							I2++)
						{
							// Matches by name: instanced materials carry the base name plus
							// (Instance), so only materials whose name is exactly that are
							// switched.
							if (this.MaterialsArray[I2].name + " (Instance)" != ((UnityEngine.Renderer)comms[R]).materials[X].name)
							{
								continue;
							}
							// The texture arrays are indexed by the material's position in
							// MaterialsArray, so each of them must be at least as long as
							// MaterialsArray.
							if (this.UpdatedSituation == 0)
							{
								((UnityEngine.Renderer)comms[R]).materials[X].mainTexture = this.DayTextures[I2];
							}
							else if (this.UpdatedSituation == 1)
							{
								((UnityEngine.Renderer)comms[R]).materials[X].mainTexture = this.DawnTextures[I2];
							}
							else if (this.UpdatedSituation == 2)
							{
								((UnityEngine.Renderer)comms[R]).materials[X].mainTexture = this.SnowTextures[I2];
							}
							else if (this.UpdatedSituation == 3)
							{
								((UnityEngine.Renderer)comms[R]).materials[X].mainTexture = this.RainTextures[I2];
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
