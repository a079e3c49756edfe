/*
 * Keeps this object's world X and Y at a point on targetMesh's bounds, picked by ancherPos as a
 * fraction of the bounds measured from parentTrans's position. It runs in edit mode as well, so
 * the object moves in the editor when ancherPos is changed. The placement is recomputed only when
 * ancherPos differs from the last value applied.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class AncherUsingMesh : MonoBehaviour
{
	public MeshRenderer targetMesh;

	public Transform parentTrans;

	public Vector2 ancherPos;

	private Vector2 lastAncherPos;

	public AncherUsingMesh()
	{
		ancherPos = new Vector2(0.5f, 0.5f);
		// (-1,-1) is a starting value that differs from the default anchor, so the first
		// CalculateBounds call always places the object.
		lastAncherPos = new Vector2(-1f, -1f);
	}

	public virtual void Start()
	{
		CalculateBounds();
	}

	public virtual void Update()
	{
		CalculateBounds();
	}

	public virtual void CalculateBounds()
	{
		// Moving the parent or resizing the mesh does not by itself trigger a new placement,
		// because only a change of ancherPos passes this guard. A missing mesh or parent, or a
		// parent that is this very transform, also skips the placement.
		if (!(lastAncherPos != ancherPos) || !(targetMesh != null) || !(parentTrans != null) || !(((Component)this).transform != parentTrans))
		{
			return;
		}
		// Since extents is half of size, the result is parent.x + size.x * (anchor.x - 0.5). For a
		// mesh 4 wide, anchor 0 gives parent - 2, anchor 0.5 gives parent, and anchor 1 gives
		// parent + 2.
		float anchoredX = parentTrans.position.x - ((Renderer)targetMesh).bounds.extents.x + ((Renderer)targetMesh).bounds.size.x * ancherPos.x;
		Vector3 position = ((Component)this).transform.position;
		position.x = anchoredX;
		((Component)this).transform.position = position;
		float anchoredY = parentTrans.position.y - ((Renderer)targetMesh).bounds.extents.y + ((Renderer)targetMesh).bounds.size.y * ancherPos.y;
		Vector3 position2 = ((Component)this).transform.position;
		position2.y = anchoredY;
		((Component)this).transform.position = position2;
		lastAncherPos = ancherPos;
	}
}
