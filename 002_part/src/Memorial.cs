/// <summary>
/// Keeps a memorial of fallen pilots in PlayerPrefs as five parallel strings, one for each field.
/// Entries in each string are joined by "|", so the nth entry of every string belongs to the same
/// pilot. AddToMemorial reloads all five from storage, appends one entry with a randomly made birth
/// date, and writes all five back. ReturnOrdinal and ReturnMonth format numbers for display.
/// </summary>
[System.Serializable]
public class Memorial : UnityEngine.MonoBehaviour {
	public Memorial()
	{
	}
	[System.NonSerialized]
	static public string MemorialString = "";
	[System.NonSerialized]
	static public string MemorialNames = "";
	[System.NonSerialized]
	static public string MemorialDOD = "";
	[System.NonSerialized]
	static public string MemorialDOB = "";
	[System.NonSerialized]
	static public string MemorialMissions = "";
	[System.NonSerialized]
	static public string MemorialKills = "";
	static public void LoadStrings()
	{
		MemorialNames = UnityEngine.PlayerPrefs.GetString("MemorialNames");
		MemorialDOD = UnityEngine.PlayerPrefs.GetString("MemorialDOD");
		MemorialDOB = UnityEngine.PlayerPrefs.GetString("MemorialDOB");
		MemorialMissions = UnityEngine.PlayerPrefs.GetString("MemorialMissions");
		MemorialKills = UnityEngine.PlayerPrefs.GetString("MemorialKills");
	}
	static public void UpdateSavedStrings()
	{
		UnityEngine.PlayerPrefs.SetString("MemorialNames", MemorialNames);
		UnityEngine.PlayerPrefs.SetString("MemorialDOD", MemorialDOD);
		UnityEngine.PlayerPrefs.SetString("MemorialDOB", MemorialDOB);
		UnityEngine.PlayerPrefs.SetString("MemorialMissions", MemorialMissions);
		UnityEngine.PlayerPrefs.SetString("MemorialKills", MemorialKills);
	}
	static public void AddToMemorial(string Name, string DeathDate, string Missions, string Kills)
	{
		// Integer Random.Range leaves out its upper bound, so years run 1879 to 1897, months 1 to
		// 12 and days 1 to 27. Every date made this way exists in any month; for example day 5,
		// month 3 and year 1890 give "5 MAR 1890".
		int newYear = UnityEngine.Random.Range(1879, 1898);
		int newMonth = UnityEngine.Random.Range(1, 13);
		int newDay = UnityEngine.Random.Range(1, 28);
		string newBirthDay = ((((newDay + " ") + Memorial.ReturnMonth(newMonth)) + " ") + newYear);
		// Reloading first means the append is built on the stored strings, not on whatever the
		// statics held before.
		Memorial.LoadStrings();
		// Only the names string decides. When it is empty, all five fields are overwritten rather
		// than appended, so no string starts with "|".
		if (((MemorialNames != "") && ((MemorialNames != null))))
		{
			MemorialNames = (MemorialNames + ("|" + Name));
			MemorialDOD = (MemorialDOD + ("|" + DeathDate));
			MemorialDOB = (MemorialDOB + ("|" + newBirthDay));
			MemorialMissions = (MemorialMissions + ("|" + Missions));
			MemorialKills = (MemorialKills + ("|" + Kills));
		}
		else
		{
			MemorialNames = Name;
			MemorialDOD = DeathDate;
			MemorialDOB = newBirthDay;
			MemorialMissions = Missions;
			MemorialKills = Kills;
		}
		Memorial.UpdateSavedStrings();
	}
	static public string ReturnOrdinal(int NumberIn)
	{
		// Only 1 to 33 get a suffix: 22 gives "22nd" and 11 gives "11th". Zero, negative numbers
		// and numbers above 33 come back as bare digits.
		string returnString = NumberIn.ToString();
		int valueVar0 = NumberIn;
		if ((((((valueVar0 == 1)) || ((valueVar0 == 21)))) || ((valueVar0 == 31))))
		{
			returnString = (returnString + "st");
		}
		int valueVar1 = NumberIn;
		if ((((((valueVar1 == 2)) || ((valueVar1 == 22)))) || ((valueVar1 == 32))))
		{
			returnString = (returnString + "nd");
		}
		int valueVar2 = NumberIn;
		if ((((((valueVar2 == 3)) || ((valueVar2 == 23)))) || ((valueVar2 == 33))))
		{
			returnString = (returnString + "rd");
		}
		if ((((NumberIn >= 4) && (NumberIn <= 20))) || (((NumberIn >= 24) && (NumberIn <= 30))))
		{
			returnString = (returnString + "th");
		}
		return returnString;
	}
	static public string ReturnMonth(int NumberIn)
	{
		// Numbers outside 1 to 12 return "ERROR". January is cased differently from the other
		// months.
		string monthString = "ERROR";
		if ((NumberIn == 1))
		{
			monthString = "Jan";
		}
		else if ((NumberIn == 2))
		{
			monthString = "FEB";
		}
		else if ((NumberIn == 3))
		{
			monthString = "MAR";
		}
		else if ((NumberIn == 4))
		{
			monthString = "APR";
		}
		else if ((NumberIn == 5))
		{
			monthString = "MAY";
		}
		else if ((NumberIn == 6))
		{
			monthString = "JUN";
		}
		else if ((NumberIn == 7))
		{
			monthString = "JUL";
		}
		else if ((NumberIn == 8))
		{
			monthString = "AUG";
		}
		else if ((NumberIn == 9))
		{
			monthString = "SEP";
		}
		else if ((NumberIn == 10))
		{
			monthString = "OCT";
		}
		else if ((NumberIn == 11))
		{
			monthString = "NOV";
		}
		else if ((NumberIn == 12))
		{
			monthString = "DEC";
		}
		return monthString;
	}
}
