/*
 * Runs when leaving the flight log. It rolls this round's casualties, calls
 * GlobalVars.MissionComplete and updates the selected pilot's failed-mission streak, then chooses
 * the next screen. Casualties come first whenever there are any. Otherwise the order is zenravia,
 * medal, top ten, newspaper, roster. Each branch saves before the menu changes.
 */
using System;
using UnityEngine;

[Serializable]
public class FlightLogContinueAction : BaseAction
{
	public MobileMenuManager menuManager;
	public FlightLogMenuHandle flightLogHandler;
	public CasultiesMenuHandle casultiesHandler;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle;
	
	
	public string funeralMenuName = string.Empty;
	public string casultiesMenuName = string.Empty;
	public string medalMenuName = string.Empty;
	public string zenraviaMenuName = string.Empty;
	public string rosterMenuName = string.Empty;
	public string newspaperName = string.Empty;
	public string topTenName = string.Empty;

	public FlightLogContinueAction ()
	{
	}
	
	public override void OnAction ()
	{
		//generate causlty for this round
		CasualtiesStatics.GenerateRandom();
		
		
		// just a trigger to move fail missins levels upto and also update the fail missions in a row
		GlobalVars.MissionComplete();
		// Counts consecutive failures: a failed mission adds one and any other result resets the
		// count to 0, so three fails in a row give 3 and satisfy the zenravia check below.
		if(ZenraviaScenes.NewFailedMiss)
		{
			SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow ++;
		}else
		{
			SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow =0;
		}
		
			if(casultiesHandler !=null && casultiesHandler.GetNewArrivalsAndCaulties())
			{
				SaveLoadData.SaveCurrentData();
				// AcceptAndSet is not called here; CasultiesContinueAction calls it when leaving
				// the casualties screen.
				menuManager.ChangeMenu(casultiesMenuName);
			}else{
				// go for medals  or zenravia
				if(ZenraviaScenes.NewRepromand || flightLogHandler.medalNeeded || (ZenraviaScenes.NewFailedMiss && SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow>=3))
				{
					// zenravia
					SaveLoadData.SaveCurrentData();
					// This branch also skips AcceptAndSet, unlike the medal and later branches.
					menuManager.ChangeMenu(zenraviaMenuName);
				}else if(MedalGet.MedalGotType!=MedalGet.MedalGotTypes.none)
				{
					CasualtiesStatics.AcceptAndSet();
					SaveLoadData.SaveCurrentData();
					menuManager.ChangeMenu(medalMenuName);
				}else{
					CasualtiesStatics.AcceptAndSet();
					SaveLoadData.SaveCurrentData();
					// no - go to newspaper if there is one that day
					if(topTenHandle !=null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto)!=-1)
					{
						menuManager.ChangeMenu(topTenName);
					}else
					{
						if(newspaperHandle !=null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
						{
							menuManager.ChangeMenu(newspaperName);
						}else
						{
							menuManager.ChangeMenu(rosterMenuName);
						}
					}
				}
			}
	}
}
