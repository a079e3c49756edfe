using UnityEngine;

[System.Serializable]
public class StrafeCameraController : MonoBehaviour
{
	public Camera mainCamera;
	
	Transform thisTransform;


	public float cameraSpeed = 0.5f;

	public void OnEnable()
	{
		if (thisTransform == null)
			thisTransform = transform;
	}
	
	
	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
		UpdateMovement();
	}
	
	public void UpdateMovement()
	{
		if (thisTransform == null)
		{
			thisTransform = transform;
			if (thisTransform == null)
				return;
		}
		// Frame-rate independent: with cameraSpeed 0.5 the camera moves 0.5 units per second along
		// its own forward axis.
		thisTransform.position = thisTransform.position + thisTransform.forward * cameraSpeed * Time.deltaTime; // moving along z axis.
	}
}
