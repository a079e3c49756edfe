/*
 * Builds the squadron roster list when the menu opens: loads saved squadron data, gathers up to
 * maxInRoster squadron members plus the selected player, sorts them by rank tier then kills, and
 * instantiates one row prefab per pilot under pilotListRoot, each placed listStep below the
 * previous. Rows from an earlier opening are destroyed first, so currentPilots holds only the
 * current rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RosterMenuHandle : MobileMenuHandle {
	
	
  	/// <summary>
  	/// One roster row's data; rankInt is the primary sort key, kills the tie-break.
  	/// </summary>
  	[System.Serializable]
  	private class RosterItem{
  		public string name;
  		public string rank;
  		public int kills;
  		public int missions;
  		public int repromands;
  		public bool player;
  		public int rankInt;
  	};
  	
  	public int maxInRoster;
  	public float listStep;
  	public GameObject roterPilotPrefab;
  	public Transform pilotListRoot;
  	public float currentPos;
  	public List<GameObject> currentPilots;
  	
  	public RosterMenuHandle()
	{
		this.maxInRoster=11;
		this.listStep=60;
		this.currentPilots = new System.Collections.Generic.List<GameObject>();
	}

  	public override void  StartMenu (){
		
		base.StartMenu();
		
		Diary.LoadMissionEntry(SaveLoadData.currentSaveData.MissionUpto);
		
		SquadronRec.LoadSavedNames();
		
		SetUpRoterPilots();
	}
	
  	public override void  EndMenu (){
		
		base.EndMenu();
	}

  	private void SetUpRoterPilots (){
		
		if(roterPilotPrefab==null||pilotListRoot==null)return;
		
		currentPos=pilotListRoot.position.y;
		
		for(int i = 0; i<currentPilots.Count;i++){
			
			if(currentPilots[i]!=null)Destroy(currentPilots[i]);
		}
		currentPilots.Clear();
		
		// Squadron members are capped at maxInRoster, so with the default 11 the list shows at
		// most 12 rows including the player.
		int amount = Mathf.Clamp(SquadronRec.HowManyRoster(),0,maxInRoster);
		
		List<RosterItem> temp = new System.Collections.Generic.List<RosterItem>();
		
		for(int i=0;i<amount;i++){
			
			RosterItem current = new RosterItem();
			
			current.name = SquadronRec.GetSpecificName(i);
			
			current.rank = SquadronRec.GenerateSpecificRank(i);
			current.rank = SquadronRec.GenerateSpecificRank(i);
			
			current.kills = SquadronRec.GetSpecificKillsInt(i);
			current.missions = SquadronRec.GetSpecificMissInt(i);
			current.player = false;
			// Squadron tiers count hidden kills too; the player's tier below uses visible kills
			// only.
			current.rankInt = rankInt(current.kills + SquadronRec.GetSpecificHiddenKills(i));
			
			temp.Add(current);
		}
		
		
		RosterItem current2 = new RosterItem();
		
		current2.name = CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		
		current2.rank = CharRec.GetPlayerRank(GlobalVars.PlayerSellected);
		
		current2.kills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected);
		current2.missions = CharRec.RequestMissDog(GlobalVars.PlayerSellected)+CharRec.RequestMissStr(GlobalVars.PlayerSellected)+CharRec.RequestMissBom(GlobalVars.PlayerSellected);
		current2.repromands = CharRec.RequestRepromands(GlobalVars.PlayerSellected);
		current2.player = true;
		current2.rankInt = rankInt(current2.kills);
		
		temp.Add(current2);
		
		temp.Sort( SortItems );
		
		for(int i=0;i<temp.Count;i++){
			
			
			GameObject clone = Instantiate(roterPilotPrefab) as GameObject;
		
			MobileRosterPilotItem clone2 = null;
		
			if(clone!=null)clone2 = clone.GetComponent<MobileRosterPilotItem>();
		
			if(clone2!=null)clone2.SetUp(temp[i].rank+" "+temp[i].name,temp[i].missions,temp[i].kills,temp[i].repromands,temp[i].player);
			
			currentPilots.Add(clone);
			
			Vector3 position = clone.transform.position;
			position.y=currentPos;
			clone.transform.position = position;
			position = clone.transform.position;
			position.x=0;
			clone.transform.position = position;
			
			// Position is set in world space, with x at 0, before parenting; then local z is
			// zeroed so rows sit flush with the root.
			clone.transform.parent = pilotListRoot;
			Vector3 localPosition = clone.transform.localPosition;
			localPosition.z=0;
			clone.transform.localPosition = localPosition;
			
			currentPos-=listStep;
		}
	}

  	/// <summary>
  	/// Orders descending by tier, then by kills; e.g. two tier-4 pilots with 40 and 50 kills put
  	/// the 50-kill pilot first.
  	/// </summary>
  	private int  SortItems ( RosterItem a   ,  RosterItem b   ){
	
		int debth = b.rankInt.CompareTo(a.rankInt);
		
		if(debth!=0){
			
			return debth;
			
		}else{
			
			return b.kills.CompareTo(a.kills);
		}
	}
	
  	/// <summary>
  	/// Maps a kill count to a tier: below 13 gives 1, 13–27 gives 2, 28–33 gives 3, 34–66 gives 4,
  	/// 67 or more gives 5; e.g. 30 gives 3.
  	/// </summary>
  	public static int  rankInt ( int skill   ){
		
		if(skill>=(13))if(skill>=(28))if(skill>=(34)){
			
			if(skill>=(67)){
				
				return 5;
				
			}else{
				
				return 4;
			}
			
		}else{
				
				return 3;
				
		}else{
				
				return 2;
				
		}else{
				
				return 1;
				
		}
		
	}

}
