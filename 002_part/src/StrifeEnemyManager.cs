using UnityEngine;
using System.Collections.Generic;

using System.Xml.XPath;

public class StrifeEnemyManager : MonoBehaviour
{
	/// <summary>
	/// Static, so the list lives across scenes; Awake clears it so a new level does not keep old
	/// enemies.
	/// </summary>
	[System.NonSerialized]
	public static List<BaseEnemy> currentEnemies = new List<BaseEnemy>();
	
	// Use this for initialization
	public virtual void Awake()
    {
		// Make sure there are not objects in the list
		currentEnemies.Clear();
	}
	
	// The enemy self registers to the enemy manager at awake
	public static void RegisterEnemy(BaseEnemy newEnemy)
	{
		// Stops the same enemy being listed twice if it registers more than once.
		if(!currentEnemies.Contains(newEnemy))
			currentEnemies.Add(newEnemy);
	}
}
