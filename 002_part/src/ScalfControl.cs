/*
 * Each frame, when both the attach-point mesh filter and the cloth are assigned, logs three vertex
 * counts: the attach mesh, the cloth's simulated vertices and the cloth's mesh. It moves nothing.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class ScalfControl : UnityEngine.MonoBehaviour
{
	public UnityEngine.MeshFilter scalfAttachPoint;

	public InteractiveCloth scalf;

	public ScalfControl()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		ScalfControl self = this;
		self.MoveScalf();
	}

	private void MoveScalf()
	{
		if (this.scalfAttachPoint == null || this.scalf == null)
		{
			return;
		}
		UnityEngine.Debug.Log(this.scalfAttachPoint.mesh.vertices.Length.ToString() + "     " + ((UnityEngine.Cloth)this.scalf).vertices.Length.ToString() + "         " + this.scalf.mesh.vertices.Length.ToString());
	}

	public virtual void Main()
	{
	}
}
