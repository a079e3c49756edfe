using UnityEngine;

public partial class DogfightController : MonoBehaviour
{
	/// <summary>
	/// Characters 3 to 12 of the mission line are ten enemy slots, one digit each: 0 leaves the
	/// slot empty, 1 to 3 spawn an enemy plane of type 0 to 2 (PlaneTypeIfRelivent picks its model
	/// and the score for shooting it down). The planes tag themselves "Enemy" in their Start, which
	/// is how getTargets counts them. Nothing spawns without a plane prefab.
	/// </summary>
	public virtual void SpawnEnemyPilots()
	{
		if(PlanePrefab == null)
			return;
		
		for(int i = 3; i <= 12; i++)
		{
			int planeType = int.Parse(GetDogfightInfo.CurrentMissionStuff[i].ToString());
			if(planeType == 0)
				continue;
			
			Transform _thisPlaneEnemy = (Transform)(Instantiate(PlanePrefab,DogfightCalculations.CalcDogfightLocation(false,0, false), Quaternion.identity));
		    var scriptComponent = _thisPlaneEnemy.GetComponent("DestructableObject") as DestructableObject;
			scriptComponent.AlliesTrueEnemiesFalse = false;
			scriptComponent.PlaneTypeIfRelivent = planeType - 1;
		}
	}
}
