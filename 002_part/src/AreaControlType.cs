/*
 * Serializable enum of two area-control modes: bounding box or camera.
 */
using System;

[System.Serializable]
public enum AreaControlType{
	
	BOUND_BOX,
	CAMERA
}
