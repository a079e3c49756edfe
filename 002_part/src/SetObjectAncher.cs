/*
 * Each frame, in edit mode too, copies an anchor transform's world position to this object. The
 * anchor defaults to the parent, and nothing happens while it is null or this object itself.
 */
using UnityEngine;
using System;


[Serializable]
[ExecuteInEditMode]
public class SetObjectAncher : MonoBehaviour {
	
	public Transform ancher;
	private Transform thisTrans;
	
	public virtual void Start () {
		if(ancher == null){	ancher = this.transform.parent;}
		
		if(thisTrans == null){thisTrans = transform;}
	}
	
	public virtual void Update () {
		if(ancher == transform||ancher == null) return;
		
		if(thisTrans == null){thisTrans = transform;}
		
		if(thisTrans.position != ancher.transform.position) thisTrans.position = ancher.transform.position;;
	}	
}
