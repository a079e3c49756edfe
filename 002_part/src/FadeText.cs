/*
 * Hides the renderer at start, then shows it once accumulated frame time reaches 0.99 seconds.
 */
using System;
using UnityEngine;
 [Serializable]
	public class FadeText : MonoBehaviour{
	public float BookTime;
	public virtual void Start(){renderer.enabled = false;}public virtual void Update(){BookTime = BookTime + Time.deltaTime*1 ;if (BookTime >= 0.99f) {renderer.enabled = true;}}}
