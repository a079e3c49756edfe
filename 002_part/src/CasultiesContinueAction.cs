/*
 * Chooses the screen that follows the casualties screen. A dead player saves and goes to the
 * funeral menu. Otherwise CasualtiesStatics.AcceptAndSet runs and the data is saved, then the
 * checks run in order: the zenravia menu, then the medal menu, then top ten, newspaper or roster.
 */
using System;
using UnityEngine;



[Serializable]
public class CasultiesContinueAction : BaseAction
{
	public MobileMenuManager menuManager;
	public FlightLogMenuHandle flightLogHandler;
	public NewspaperMenuHandle newspaperHandle;
	public Top10Handle topTenHandle;
	
	
	public string funeralMenuName = string.Empty;
	public string medalMenuName = string.Empty;
	public string zenraviaMenuName = string.Empty;
	public string rosterMenuName = string.Empty;
	public string newspaperName = string.Empty;
	public string topTenName = string.Empty;
	
	public CasultiesContinueAction ()
	{
	}
	
	public override void OnAction ()
	{
		if(CasualtiesStatics.PlayerDied)
		{
			SaveLoadData.SaveCurrentData();
			menuManager.ChangeMenu(funeralMenuName);
		}else{
			// The zenravia menu is chosen for NewRepromand, a needed medal, or a new failed
			// mission that makes the selected pilot's streak at least 3.
			if(ZenraviaScenes.NewRepromand || flightLogHandler.medalNeeded || (ZenraviaScenes.NewFailedMiss && SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow>=3))
			{
				CasualtiesStatics.AcceptAndSet();
				SaveLoadData.SaveCurrentData();
				menuManager.ChangeMenu(zenraviaMenuName);
			}else if(MedalGet.MedalGotType!=MedalGet.MedalGotTypes.none)
			{
				CasualtiesStatics.AcceptAndSet();
				SaveLoadData.SaveCurrentData();
				menuManager.ChangeMenu(medalMenuName);
			}else{
				CasualtiesStatics.AcceptAndSet();
				SaveLoadData.SaveCurrentData();
				// ShouldShowTop10 returns -1 when there is no top ten, and the top ten takes
				// precedence over the newspaper.
				if(topTenHandle !=null && topTenHandle.ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto)!=-1)
				{
					menuManager.ChangeMenu(topTenName);
				}else{
					if(newspaperHandle !=null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
					{
						menuManager.ChangeMenu(newspaperName);
					}else{
						menuManager.ChangeMenu(rosterMenuName);
					}
				}
			}
		}
	}
}
