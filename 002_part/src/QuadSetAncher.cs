/*
 * Positions this object in x and y so that ancher sits at the fractional point ancherPos of its
 * lossyScale, re-running in editor and play mode when ancherPos or the scale changes.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class QuadSetAncher : MonoBehaviour 
{
	public Transform	ancher;
	public Vector2 		ancherPos 	= new Vector2(0.5f,0.5f);
	
	private Vector2		lastAncherPos = new Vector2(0.5f,0.5f);
	
	private Transform 	thisTrans;
	private Vector3 	lastScale 	= new Vector3();
	
	public virtual void OnEnable() 
	{
		UpdatePosition();
	}

	public virtual void Start() 
	{
		UpdatePosition();
	}

	public virtual void Update() 
	{
		if(thisTrans == null)	return;
		
		if(lastAncherPos != ancherPos || lastScale != thisTrans.lossyScale)
		{
			UpdatePosition();
			lastAncherPos = ancherPos;
			lastScale = thisTrans.lossyScale;
		}
	}
	
	public virtual void UpdatePosition()
	{
		if(ancher == transform || ancher == null)	return;
		
		if(thisTrans == null)		thisTrans = transform;
		// x = ancher.x + scale.x * (0.5 - ancherPos.x); e.g. scale 4 and ancherPos 0 place the
		// centre 2 to the right of ancher.
		thisTrans.position			= new Vector3(ancher.position.x +(( thisTrans.lossyScale.x * 0.5f) - (thisTrans.lossyScale.x * ancherPos.x)),thisTrans.position.y,thisTrans.position.z);
		thisTrans.position			= new Vector3(thisTrans.position.x,ancher.position.y +((thisTrans.lossyScale.y * 0.5f) - (thisTrans.lossyScale.y * ancherPos.y)),thisTrans.position.z);
		
	}
}
