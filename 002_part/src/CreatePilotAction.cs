/*
 * Builds a new pilot from AddPilotHandle's name text and the values of the first four skill
 * sliders, then saves.
 */
using UnityEngine;

[System.Serializable]
public class CreatePilotAction : BaseAction
{
	public AddPilotHandle addPilotHandle;
	
	
	public CreatePilotAction ()
	{
	}
	
	public override void OnAction ()
	{
		if(addPilotHandle!=null)
		{
			if(addPilotHandle.playerName !=null)
			{
				if(addPilotHandle.skillSliders !=null)
				{
					// Four levels are kept: extra sliders are ignored, and missing or null ones
					// leave 0.
					int[] levels = new int[4];
					for(int i = 0; i < addPilotHandle.skillSliders.Length; i ++)
					{
						if(addPilotHandle.skillSliders[i] != null)
						{
							if(i< levels.Length)
								levels[i] = addPilotHandle.skillSliders[i].currentNumberOfPoints;
						}
					}
					CharRec.CreateNewPilot(addPilotHandle.playerName.text, levels[0],levels[1], levels[2], levels[3] );
				}
			}
		}
		// The save runs even when no pilot was created.
		SaveLoadData.SaveCurrentData();
}
}
