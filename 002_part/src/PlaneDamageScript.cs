using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlaneDamageObj {
	public int Group;
	public Renderer RenderObject;
	public int IndexID;
	public float ChangeForce;
}

[System.Serializable]
public class PlaneDamageScript : MonoBehaviour {
	
	public Transform[] BulletImpactObjects; //These have lerp scripts on them so they rotate around
	public Transform BustGun;
	public Transform BustGunFlash;
	public Transform BustGunOffccast;
	public Transform GoingDownSmoke;
	public bool AlreadyKilled = false;

	public float FakeMaxHealth = 20; //I Realised those little bullet holes were kinda random before, so it wasnt possible with say 20 health, to damage it to an extent that the levels took place
	public float TempHealthTest = 20; //Here, the health is divided into a percentage depending on what the max health is.. so you can put a much higher health in terms of numbercs but 1 bullet takes shows at incremental %
  	/// <summary>
  	/// Starts at 20 so a first health value different from 20 counts as a change on the first
  	/// frame.
  	/// </summary>
  	private float LastHealthPoss = 20;
	
	public CamScript CamDamage;
	public BloodOillGen BloodSplatt; //Blood shooting everywhere for airacraft that are hit
	private bool InitialSetupOver;

	public List<int> damageOrderList = new List<int>(); //These are the damage groups, its basically a way of simply marking the groups we will have in the loop, and so the script can auto generate this list if you didnt enter it into the instpector
	public PlaneDamageObj[] planeDamage; //Your array of damage items. The rendere dobjects, materals etc.

	public float TEMPTimer;
	public float timeSinceLastDamageSpot = 1;
	public int StepsTaken;


		public void Start () {	
		// Builds the list of distinct damage groups in the order they first appear, adding them to
		// any groups already set in the inspector.
		for(var i =0; i < (planeDamage.Length); i++){
			if(planeDamage[i] != null){
			var ShouldAdd = true;
			for(var ii =0; ii < damageOrderList.Count; ii++){
				if(planeDamage[i].Group == damageOrderList[ii]){ShouldAdd = false;}	
			}
				if(ShouldAdd == true){
					damageOrderList.Add(planeDamage[i].Group);
				}
			}
		}
		// Runs once and swaps two random entries, which may be the same one; CheckForShowDPS then
		// uses the first three entries, so fewer than three groups throws.
		for(var n = 0;n<1;n++){
			// Seeding from the truncated level time makes the swap repeat for planes that start
			// within the same second.
			Random.seed = (int)Time.time;
			var RandPos = Random.Range(0, damageOrderList.Count);
			var RandPos2 = Random.Range(0, damageOrderList.Count);
			var RandStore = new int();
			RandStore = damageOrderList[RandPos2];
			damageOrderList[RandPos2] = damageOrderList[RandPos];
			damageOrderList[RandPos] = RandStore;
		}

	}
		public void Update () {
		timeSinceLastDamageSpot -= Time.deltaTime;
		// At 3 health or less the smoke turns on and the plane is marked killed; this never turns
		// back off.
		if(TempHealthTest <= 3){

			if(GoingDownSmoke.gameObject.active != true){GoingDownSmoke.gameObject.SetActive(true);}
			AlreadyKilled = true;
		}
		
			if(LastHealthPoss != TempHealthTest){
				// Bullet-hole spots are skipped in the first second after load and are limited to
				// one burst of three every half second.
				if(!(Time.timeSinceLevelLoad <= 1)){
					if(!(timeSinceLastDamageSpot > 0)){
					timeSinceLastDamageSpot = 0.5f;
				TriggerNewDPSSpot(); TriggerNewDPSSpot();TriggerNewDPSSpot();
					}
				}
				CamScript.Flashing = true;
				CamDamage.FlashOn = true;
				if(GlobalVars.BuildDevice() == buildDevices.PC){CheckForShowDPS();}
				// The first detected change does not spray blood; every later change does.
				if(InitialSetupOver == true){
					BloodSplatt.GenSplatt = true;
				}else{InitialSetupOver = true;}
			}
			LastHealthPoss = TempHealthTest;		

	}
	

	public void TriggerNewDPSSpot()
	{
		// Tries up to 30 random picks to find an inactive hole; if all are active, or it is
		// unlucky, nothing appears.
		var count = 30;
		while(count > 0){
			count --;
				var Object = Random.Range(0, BulletImpactObjects.Length);
				if(BulletImpactObjects[Object].gameObject.activeSelf == false){
					BulletImpactObjects[Object].gameObject.SetActive(true);
					break;
				}

		}
	}


	public void CheckForShowDPS()
	{
		var randMat = Random.Range(0,3); //COuld use this but we have groups of DPS that would stick togeather, because we need to remove the propellers and wings and that.
		// Health ratio stages: for example with max 20, at 14 or below group one shows, at 10 or
		// below group two and the gun is removed, and at 6 or below group three.
		if((TempHealthTest / FakeMaxHealth) <= 0.7f && StepsTaken < 1){
			StepsTaken = 1;
			SetupDamage(damageOrderList[0]);
		}
		
		if((TempHealthTest / FakeMaxHealth) <= 0.5f){
			if(StepsTaken < 2){
				StepsTaken = 2;
				SetupDamage(damageOrderList[1]);}

			// Assumes the flash and offset objects exist whenever BustGun does.
			if(BustGun != null){
				Destroy(BustGun.gameObject);
				Destroy(BustGunFlash.gameObject);
				Destroy(BustGunOffccast.gameObject);
			}
		}
		if((TempHealthTest / FakeMaxHealth) <= 0.3f && StepsTaken < 3){
			StepsTaken = 3;
			SetupDamage(damageOrderList[2]);
		}
	
	}
	
	public void SetupDamage(int DamageGrp ) //Damage groups are parts of the planes damage script, different groups. The nose, wings, propeller etc.
	{
		if(GlobalVars.BuildDevice() == buildDevices.PC){
		for(var i =0; i < (planeDamage.Length); i++){
			if(planeDamage[i] != null){
			if(planeDamage[i].Group == DamageGrp){
					//If the material exists already and isnt empty, then we can add our damage
					if(planeDamage[i].RenderObject.materials != null){
			// Sets the alpha cutoff on one material slot, so IndexID must be a valid index into
			// that renderer's materials.
			planeDamage[i].RenderObject.materials[planeDamage[i].IndexID].SetFloat( "_Cutoff", planeDamage[i].ChangeForce); //And add one with recalculated stuff.										
					}
			}
			}
		}
		}
	
	}

}
