/*
 * Swaps materials on a mesh renderer to show a damage value between 0 and 1. Each DamageAreaMats
 * entry names one material slot and an ordered list of replacement materials. Start applies the
 * initial value. Update reapplies only when the public damage field has changed since the last
 * frame, so callers just assign damage.
 */
using UnityEngine;

[System.Serializable]
public class DamageAreaMats
{
	public int materialIndex;
	/// <summary>
	/// Ordered from least to most damaged: element 0 is used at zero damage and the last element at
	/// full damage.
	/// </summary>
	public Material[] damageMaterials = new Material[0];
}

[System.Serializable]
public class PlayerDamageDecalHandeler : MonoBehaviour
{
	public MeshRenderer renderTarget;
	public DamageAreaMats[] damageMats = new DamageAreaMats[0];
	public float damage;
	/// <summary>
	/// Value last applied by Update; comparing against it avoids rebuilding the materials array
	/// every frame.
	/// </summary>
	private float lastDamage;
	
	public virtual void Start ()
	{
		PlayerDamageDecalHandeler m = this;
		m.UpdateMats(this.damage);
	}
	
	public virtual void Update ()
	{
		PlayerDamageDecalHandeler m = this;
		if(this.damage != this.lastDamage)
		{
			m.UpdateMats(this.damage);
			this.lastDamage = this.damage;
		}
	}
	
	private void UpdateMats(float damagePecent)
	{
		// clmap damage to be 0 - 1
		if(damagePecent < 0) { damagePecent = 0; };
		if(damagePecent > 1) { damagePecent = 1; };
		
		if(this.damageMats.Length == 0 || this.renderTarget == null){ return; }
		
		if(damagePecent == 0)
		{
			// set base material
			foreach(DamageAreaMats dm in this.damageMats)
			{
				// check restrictions
				if(dm.damageMaterials.Length > 0 && this.renderTarget.renderer.materials.Length > dm.materialIndex && dm.damageMaterials[0] != null)
				{
					// change materials
					Material[] mats = this.renderTarget.renderer.materials;
					// Renderer.materials returns a copy, so the slot is edited in that copy and
					// the whole array is assigned back on the next line.
					mats[dm.materialIndex] = dm.damageMaterials[0];
					this.renderTarget.renderer.materials = mats;
				}
			}
		}
		else if(damagePecent >= 1)
		{
			// set highest level
			foreach(DamageAreaMats dm in this.damageMats)
			{
				// check restrictions
				if(dm.damageMaterials.Length > 0 && this.renderTarget.renderer.materials.Length > dm.materialIndex && dm.damageMaterials[dm.damageMaterials.Length - 1] != null)
				{
					// change materials
					Material[] mats2 = this.renderTarget.renderer.materials;
					mats2[dm.materialIndex] = dm.damageMaterials[dm.damageMaterials.Length - 1];
					this.renderTarget.renderer.materials = mats2;
				}
			}
		}
		else
		{
			// set appropriate levels
			foreach(DamageAreaMats dm in this.damageMats)
			{
				// check restrictions
				if(dm.damageMaterials.Length > 1)
				{
					// find place along bar
					float arrayWorth = 1.0F / dm.damageMaterials.Length;
					
					// Only entries with more than one material reach here, and barPlace is damage
					// times the material count. With 4 materials and damage 0.3 it is 1.2, which
					// rounds to index 1. At 0.9 it is 3.6, which rounds to 4, fails the length
					// test below and leaves the slot unchanged.
					float barPlace = damagePecent / arrayWorth;
					
					int arrayPlace = (int)Mathf.Round(barPlace);
					
					// set material
					if(this.renderTarget.renderer.materials.Length > dm.materialIndex && arrayPlace < dm.damageMaterials.Length && dm.damageMaterials[arrayPlace] != null)
					{
						// change materials
						Material[] mats3 = this.renderTarget.renderer.materials;
						mats3[dm.materialIndex] = dm.damageMaterials[arrayPlace];
						this.renderTarget.renderer.materials = mats3;
					}
				}
			}
		}
	}
}
