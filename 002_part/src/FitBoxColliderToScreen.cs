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

	/// <summary>
	/// Recalculates only after targetSize changes. If the camera or collider is missing,
	/// lastTargetSize stays unchanged, so it retries next frame.
	/// </summary>
	public virtual void SetBoxColliderSize()
	{
		if (!(lastTargetSize != targetSize))
		{
			return;
		}
		if (targetCollider == null)
		{
			targetCollider = ((Component)this).GetComponent<BoxCollider>();
		}
		if (!(targetCamera == null) && !(targetCollider == null))
		{
			Vector2 val = (Vector2)targetCamera.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
			Vector2 val2 = (Vector2)targetCamera.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
			// Size is a fraction of the camera's world-space view width. A view 10 units wide with
			// targetSize.x 0.5 gives 5.
			float num = Vector2.Distance(new Vector2(val.x, 0f), new Vector2(val2.x, 0f)) * targetSize.x;
			Vector3 size = targetCollider.size;
			size.x = num;
			targetCollider.size = size;
			float num3 = Vector2.Distance(new Vector2(0f, val.y), new Vector2(0f, val2.y)) * targetSize.y;
			size = targetCollider.size;
			size.y = num3;
			targetCollider.size = size;
			lastTargetSize = targetSize;
		}
	}
}
