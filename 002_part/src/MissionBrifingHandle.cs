/*
 * Fills the briefing screen from the current mission and player: the primary objective, either the
 * joining flight members or the secondary objectives, the date, missions flown and kills. It then
 * loads the level details for the mission in progress. For strafing missions it first loads the
 * target list used by the strafing score.
 */
using UnityEngine;

[System.Serializable]
public class MissionBrifingHandle : MobileMenuHandle {
	public TextMesh				primartTargetText;
	
	public TextMesh				flightGroupText;
	public GameObject			flightGroupRoot; //true only if there's stuff in the flight text....joining
	
	public GameObject			secondaryTargetsRoot;  //disabled if there's stuff in the flight group text
	public TextMesh				secondaryTargetsText;
	
	public TextMesh				dateText;
	public TextMesh				missionsText;
	public TextMesh				killsText;
	
	public override void StartMenu () {
		base.StartMenu();
		
		
		// A mission code whose first character is '2' is handled as strafing.
		if(Diary.CurrentMissionStuff[0] == "2"[0])
			SetUpScoreCalcStrafing(true);
		
		
		if(primartTargetText != null)
			primartTargetText.text = Translator.GetCurrentObjective();
			
		bool nextToJoinSet = false;
		
		if(flightGroupText != null){
			flightGroupText.text = Translator.GetMembersJoining();
			
			// Non-empty joining text swaps the secondary-targets block for the flight-group block.
			if(flightGroupText.text.Length > 0)
				nextToJoinSet = true;
		}
			
		// All three must be assigned; otherwise neither block is toggled and the secondary text is
		// not set.
		if(secondaryTargetsText != null && secondaryTargetsRoot != null && flightGroupRoot != null){
			secondaryTargetsRoot.SetActive(!nextToJoinSet);
			flightGroupRoot.SetActive(nextToJoinSet);
			
			secondaryTargetsText.text = Translator.GetCurrentSubObjective();
		}
		
		if(dateText != null)
			dateText.text = Diary.GetMissionDate();
			
		if(missionsText != null)
			missionsText.text = CharRec.TotalMissionsDone(GlobalVars.PlayerSellected).ToString();
			
		if(killsText != null)
			killsText.text = CharRec.RequestKIllCount(GlobalVars.PlayerSellected).ToString();
		
		GetDogfightInfo.LoadLevelDetails(SaveLoadData.currentSaveData.MissionUpto);
	}
	
	public override void EndMenu () {
		base.EndMenu ();
	}
	
	public static void SetUpScoreCalcStrafing(bool strafing) {
		int missionIndex = 0;
		
		try{
			// Characters 1–3 of the mission code form the index, e.g. "2015" gives "015" and then
			// 15. A short code or non-digits throw here, and the method returns without changing
			// the score setup.
			missionIndex = int.Parse(Diary.CurrentMissionStuff[1].ToString() + Diary.CurrentMissionStuff[2].ToString() + Diary.CurrentMissionStuff[3].ToString());
		}catch(System.Exception){
			return;
		}
		
		string textAssetNameToLoad = string.Empty;
		
		if(strafing)
			textAssetNameToLoad = "Level Files/StrafingInfo" + missionIndex;
		else
			textAssetNameToLoad = "Level Files/BombingInfo" + missionIndex;
		
		TextAsset textAsset = Resources.Load(textAssetNameToLoad) as TextAsset;
	
		if(textAsset != null){
			// The file holds '|'-separated EnemyTypes names: the first is the primary target and
			// the rest are secondary targets in order.
			string[] targetArray = textAsset.text.Split("|"[0]);
		
			if(targetArray.Length > 0){
				if(strafing){
					ScoreCalcStrafing.SetPrimary((EnemyTypes)System.Enum.Parse(typeof(EnemyTypes), targetArray[0]));
					
					// Sized to the number of secondary entries, so a file with one name gives an
					// empty array.
					ScoreCalcStrafing.SecondryTargets = new EnemyTypes[targetArray.Length - 1];
				
					for(var i = 1; i < targetArray.Length; i++)
						ScoreCalcStrafing.SetSecondry((EnemyTypes)System.Enum.Parse(typeof(EnemyTypes), targetArray[i]), i-1);
				}
			}
		}
	}
}
