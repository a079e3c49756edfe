/*
 * Sizes a BoxCollider's X and Y to the camera's visible world area at viewport depth 0, scaled by
 * targetSize as fractions. It runs in edit mode too. It recomputes only when targetSize changes,
 * so a change in the camera or the screen alone does not resize the collider.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider))]
public class FitBoxColliderToScreen : MonoBehaviour
{
	public Camera targetCamera;

	public BoxCollider targetCollider;

	public Vector2 targetSize;

	private Vector2 lastTargetSize;

	public FitBoxColliderToScreen()
	{
		targetSize = new Vector2(1f, 1f);
		// (-1,-1) differs from any sensible targetSize, so the first call always resizes the
		// collider.
		lastTargetSize = new Vector2(-1f, -1f);
	}

	public virtual void Start()
	{
		SetBoxColliderSize();
	}

	public virtual void Update()
	{
		SetBoxColliderSize();
	}

	public virtual void SetBoxColliderSize()
	{
		if (!(lastTargetSize != targetSize))
		{
			return;
		}
		// Falls back to the BoxCollider on this object, which RequireComponent guarantees is
		// present.
		if (targetCollider == null)
		{
			targetCollider = ((Component)this).GetComponent<BoxCollider>();
		}
		if (!(targetCamera == null) && !(targetCollider == null))
		{
			Vector2 bottomLeft = (Vector2)targetCamera.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
			Vector2 topRight = (Vector2)targetCamera.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
			// Example: if the view spans 20 world units across and targetSize.x is 0.5, the
			// collider becomes 10 wide. The collider's Z size is left as it is.
			float width = Vector2.Distance(new Vector2(bottomLeft.x, 0f), new Vector2(topRight.x, 0f)) * targetSize.x;
			Vector3 size = targetCollider.size;
			size.x = width;
			targetCollider.size = size;
			float height = Vector2.Distance(new Vector2(0f, bottomLeft.y), new Vector2(0f, topRight.y)) * targetSize.y;
			size = targetCollider.size;
			size.y = height;
			targetCollider.size = size;
			// This is recorded only after a successful resize, so a missing camera makes every
			// frame try again.
			lastTargetSize = targetSize;
		}
	}
}
