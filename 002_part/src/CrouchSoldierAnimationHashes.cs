/*
 * Computes Animator hashes for two soldier layer states once in Awake, for other components to
 * read.
 */
using UnityEngine;

[System.Serializable]
public class CrouchSoldierAnimationHashes : MonoBehaviour
{
	public int crouchDown;
	public int crouchUp;
	
	public void Awake()
	{
		
		crouchUp = Animator.StringToHash("Soldier Layer.Up Fire");
		crouchDown = Animator.StringToHash("Soldier Layer.Down");
		
		
	}
}
