/*
 * Declares shared callback types: one with no arguments, one taking a GameObject.
 */
using UnityEngine;

public class BasicDelegates : MonoBehaviour {
	public delegate void BlankDelegate(); 
	public delegate void GameObjectDelegate(GameObject go);
}
