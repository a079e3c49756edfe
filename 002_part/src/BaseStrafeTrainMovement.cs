using UnityEngine;

public class BaseStrafeTrainMovement : MonoBehaviour
{
	/// <summary>
	/// next is the carriage behind, which this one drags along; puller is the one in front.
	/// </summary>
	public BaseStrafeTrainMovement next;
	public BaseStrafeTrainMovement puller;

	public float length = 3;

	// The name of the sound that this prefab gives off
	public string[] loopSounds = new string[0];
	// The reference to the looping sound, that was created
	private GameObject soundObj;

	public virtual void Start()
    {
		// Spawn in self attaching sound
		if(loopSounds.Length > 0)
		{
			// Looping sound made once at start, with volume 1 and range 300, and parented so it
			// follows the carriage.
			soundObj = SFXSpawn.PlaySoundLooped(transform.position, loopSounds, 1.0f, 300.0f) as GameObject;
			if(soundObj != null)
			{
				// Self attach to the movement object
				soundObj.transform.parent = transform;
				soundObj.transform.localPosition = Vector3.zero;
			}
		}
	}
	
	public virtual void Update()
    {
		
	}

    public virtual void OnDestroyedAction()
	{
		// Check to see if you need to reset the next's puller if destroyed
		if(puller != null)
		{
			// Unhooks this carriage from the one in front so movement is no longer passed into a
			// destroyed object; the sound is removed only when there is a puller.
			puller.next = null;

			// Destroy any sounds looping
			if (soundObj != null)
				Destroy(soundObj);
		}
	}

	/// <summary>
	/// Moves this carriage and then recurses down the next chain, so every car behind gets the same
	/// offset in one call.
	/// </summary>
	public virtual void UpdateMovement(Vector3 movement)
    {
		// Update the movement
		transform.position += movement;

		// Pass the movement along to the next item
		if(next != null)
			next.UpdateMovement(movement);
	}
}
