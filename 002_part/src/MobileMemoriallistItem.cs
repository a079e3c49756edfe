/*
 * Fills one memorial row's text meshes from the given values, skipping any mesh not assigned and
 * showing counts as plain integers.
 */
using UnityEngine;

[System.Serializable]
public class MobileMemoriallistItem : MonoBehaviour {
	public TextMesh 			nameTextMesh;
	public TextMesh				dateTextMesh;
	public TextMesh				missionsTextMesh;
	public TextMesh 			killsTextMesh;
	
	public void SetUpItem(string name, string date, int missionCount, int killsCount){
		if(nameTextMesh != null)
			nameTextMesh.text = name;
			
		if(dateTextMesh != null)
			dateTextMesh.text = date;
			
		if(missionsTextMesh != null)
			missionsTextMesh.text = missionCount.ToString();
			
		if(killsTextMesh != null)
			killsTextMesh.text = killsCount.ToString();
	}
}
