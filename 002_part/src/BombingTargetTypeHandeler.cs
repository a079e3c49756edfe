/*
 * Holds a target type value, NONE by default, for other components to read.
 */
using UnityEngine;

[System.Serializable]
public class BombingTargetTypeHandeler : MonoBehaviour 
{
	public TargetType targetType = TargetType.NONE;
}
