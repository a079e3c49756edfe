/*
 * Calls changeCallBack whenever useNode differs from its value in the previous frame, and draws a
 * green gizmo sphere at the node.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class TruckRoadNode : MonoBehaviour {
	public bool useNode = true;
	private bool lastUseNode = true;
	public ICallable changeCallBack;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if( useNode != lastUseNode)
		{
			if(changeCallBack != null)
				changeCallBack.Call(new object[0]);
			// This is updated even when there is no callback, so that change is never reported
			// later.
			lastUseNode = useNode;
		}
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 0.5f);
	}
}
