/*
 * Fills DateText once at start. It uses the diary's mission date or, when ToNextMission is set,
 * the translated dates of the saved MissionUpto and the mission after it, joined by " - ".
 */
using System;
using UnityEngine;
 [Serializable]
	public class PrintDate : MonoBehaviour
	{
		public bool ToNextMission;
		public TextMesh DateText ;
		public virtual void Start ()
		{

			if (!(ToNextMission)) {
				DateText.text = Diary.GetMissionDate();
			} else {
				DateText.text = Translator.GetDate(SaveLoadData.currentSaveData.MissionUpto)+ " - " +  Translator.GetDate(SaveLoadData.currentSaveData.MissionUpto +1);
			}

 
  
		}

		// Update is called once per frame
		public virtual void Update ()
		{

		}


		
	}
