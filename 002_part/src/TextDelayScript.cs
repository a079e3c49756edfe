/*
 * Hides the renderer at start and shows it once 1.5 seconds have accumulated across FixedUpdate
 * steps.
 */
using System;
using UnityEngine;
 [Serializable]
	public class TextDelayScript : MonoBehaviour{
	public float BookTime;
	public virtual void Start(){renderer.enabled = false;}public virtual void FixedUpdate(){BookTime = BookTime + Time.deltaTime*1 ;if (BookTime >= 1.5f) {renderer.enabled = true;}}}
