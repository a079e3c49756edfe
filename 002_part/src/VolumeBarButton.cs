/*
 * Forwards a press to the volume bar controller, passing the LeftRight flag along.
 */
using UnityEngine;

[System.Serializable]
public class VolumeBarButton : BaseAction {

	public VolumeBarController VolumeBarCont;
	public bool LeftRight;
	
	public VolumeBarButton () {
	}

	public override void OnAction()
	{		
		print(LeftRight);
		VolumeBarCont.VolumeButtonDown(LeftRight);
	}

}
