/*
 * Shows casualty names, injuries and new arrivals that GetNewArrivalsAndCaulties has stored. That
 * method must run before StartMenu, which only copies the stored strings into the text meshes:
 * element 0 holds names and element 1 injuries.
 */
using UnityEngine;

[System.Serializable]
public class CasultiesMenuHandle : MobileMenuHandle
{
	public string[] currentCasulties = new string[0];
	public string currentNewArrivals = string.Empty;
	
	public TextMesh casultiesNamesText;
	public TextMesh casultiesInjurysText;
	public TextMesh arrivalsNamesText;
	
	public override void StartMenu ()
	{
		base.StartMenu ();
		if(casultiesInjurysText!=null && casultiesNamesText!=null && currentCasulties!=null)
		{
			if(currentCasulties[0]!=null)
				casultiesNamesText.text = currentCasulties[0];
			if(currentCasulties[1]!=null)
				casultiesInjurysText.text = currentCasulties[1];
		}
		
		if(arrivalsNamesText!=null && currentNewArrivals!=null)
		{
			arrivalsNamesText.text = currentNewArrivals;
		}
	}
	
	public override void EndMenu ()
	{
		base.EndMenu ();
	}
	
	public virtual	bool GetNewArrivalsAndCaulties ()
	{
		currentCasulties = CasualtiesStatics.GetCasualtiesList();
		currentNewArrivals = CasualtiesStatics.GetNewList();
		// True when there are casualty names or new arrivals; FlightLogContinueAction uses this to
		// decide whether to show this menu.
		bool retValue = (currentCasulties[0].Length!=0 || currentNewArrivals.Length!=0);
		
		return retValue;
	}
}
