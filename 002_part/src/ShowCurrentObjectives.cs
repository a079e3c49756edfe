/*
 * Writes the primary or secondary objective line, chosen by PrimeObjective, once at start from the
 * static objective strings. During the tutorial the primary line reads "Tutorial" and the
 * secondary line is blank.
 */
using UnityEngine;
[System.Serializable]
public class ShowCurrentObjectives : MonoBehaviour
{
	public static string PrimeObjectives = "";
	public static string SecondaryObjectives = "";
	
	public bool PrimeObjective = false;
	
	public TextMesh TextMeshObject;
	
	public void Start ()
	{
		bool IsTrue = true;
		if(PrimeObjective == IsTrue)
		{
			
			if(ZenraviaScenes.TutorialEngaged == IsTrue)
			{
				TextMeshObject.text = "Tutorial";
			} else {
				TextMeshObject.text = Translator.GetText("#Primary")+": " + PrimeObjectives;
			}
				
		} else {
			
			if(ZenraviaScenes.TutorialEngaged == IsTrue)
			{
				TextMeshObject.text = "";
			} else {
				TextMeshObject.text = Translator.GetText("#Secondary")+": " + SecondaryObjectives;
			}
			
		}
	}
	
	public void Update ()
	{
		
	}
}
