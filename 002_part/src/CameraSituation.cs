/*
 * Chooses each frame between an external chase camera and a cockpit camera, driven by bound look
 * inputs. Update first turns input into the view code av: fixed cockpit views come from
 * directional input, and free look applies while POVMode is on. It then applies that code by
 * switching cameras and pilot models, setting angles, depth and field of view, muting audio when
 * the global speed is zero, and swapping the two target objects. SetCamPoss is called from outside
 * to place the main camera.
 */
using UnityEngine;
[System.Serializable]
public class CameraSituation : MonoBehaviour {
	public bool MoveHeadIn;
	/// <summary>
	/// View code rebuilt every Update: 0 shows MainCam, 1 to 4 show POVCam at fixed yaw 0, 180, 90
	/// and 270, and 5 is free look, which matches no apply branch and so keeps the angles the input
	/// code set.
	/// </summary>
	public int av;
	public Transform MainCam;
	public Transform POVCam;
	public Transform PilotModel;
	public Transform PilotScalfModel;
	public Transform POVMarker;
	public Transform Target01;
	public Transform Target02;
	public bool POVMode;
	/// <summary>
	/// Free-look turn rate in degrees per second at full input.
	/// </summary>
	private float RotSpeedBase = 100f;
	public bool LockCamRot;
	public Vector3 SetLoc;
	public AudioSource AudioPlayer;
	/// <summary>
	/// Toggle cooldown, counted down every frame; a POV toggle is accepted only once it is
	/// negative, then it resets to 0.5 seconds.
	/// </summary>
	public float TimeSwitch = 0.1f;
	public float ProgressBetweenTargets;
	public float yOffet;
	
	public virtual void Start () {
		MainCam.gameObject.SetActive(true);
		POVCam.gameObject.SetActive(false);
		AudioPlayer = GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	public virtual void Update () {
		// Example: SFX 0.8 times master 1.0 times 0.5 gives a volume of 0.4.
		AudioPlayer.volume = saveLoadSettings.currentSettingsData.volumeSFX * saveLoadSettings.currentSettingsData.volumeMaster * 0.5f;
		TimeSwitch -= Time.deltaTime;
		if ( !(POVMode) ) {
			// Inputs count as held above 0.5, checked in order up, down, right, left, so up wins
			// if several are held; with none held the view falls back to the external camera.
			if ( !(BindingTest.GetInput(InputRequest.LUP) <= 0.5f) ) {
				av = 1;
			}
			else {
				if ( !(BindingTest.GetInput(InputRequest.LDOWN) <= 0.5f) ) {
					av = 2;
				}
				else {
					if ( !(BindingTest.GetInput(InputRequest.LRIGHT) <= 0.5f) ) {
						av = 3;
					}
					else {
						if ( !(BindingTest.GetInput(InputRequest.LLEFT) <= 0.5f) ) {
							av = 4;
						}
						else {
							av = 0;
						}
					}
				}
			}
			// Entering POV mode starts at view 1 with level angles, where a pitch of 359 is one
			// degree up.
			if ( !(BindingTest.GetInput(InputRequest.TOGGLEPOV) <= 0.5f) && !(TimeSwitch >= 0) ) {
				TimeSwitch = 0.5f;
				POVMode = true;
				av = 1;
				var pitch = 359;
				var pitchAngles = POVCam.localEulerAngles;
				pitchAngles.x = pitch;
				POVCam.localEulerAngles = pitchAngles;
				var yaw = 0;
				var yawAngles = POVCam.localEulerAngles;
				yawAngles.y = yaw;
				POVCam.localEulerAngles = yawAngles;
				var roll = 0;
				var rollAngles = POVCam.localEulerAngles;
				rollAngles.z = roll;
				POVCam.localEulerAngles = rollAngles;
			}
		}
		else {
			// After leaving, av stays 5 for this frame, so the cameras keep their current state
			// until next frame's input picks a view.
			if ( !(BindingTest.GetInput(InputRequest.TOGGLEPOV) <= 0.5f) && !(TimeSwitch >= 0) ) {
				TimeSwitch = 0.5f;
				POVMode = false;
			}
			av = 5;
			if ( !(BindingTest.GetInput(InputRequest.LUP) <= 0f) ) {
				// Looking up lowers pitch and is applied only if the result stays at or above 310,
				// which caps it at 50 degrees up.
				if ( !(POVCam.localEulerAngles.x - Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LUP) < 310f) ) {
					var pitch = POVCam.localEulerAngles.x - Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LUP);
					var pitchAngles = POVCam.localEulerAngles;
					pitchAngles.x = pitch;
					POVCam.localEulerAngles = pitchAngles;
				}
			}
			if ( !(BindingTest.GetInput(InputRequest.LDOWN) <= 0f) ) {
				// Example: pitch 359 plus 100 times a 0.02 second frame gives 361, which exceeds
				// 360, so the step is skipped.
				if ( !(POVCam.localEulerAngles.x + Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LDOWN) > 360f) ) {
					var pitch = POVCam.localEulerAngles.x + Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LDOWN);
					var pitchAngles = POVCam.localEulerAngles;
					pitchAngles.x = pitch;
					POVCam.localEulerAngles = pitchAngles;
				}
			}
			if ( !(BindingTest.GetInput(InputRequest.LRIGHT) <= 0f) ) {
				// When a right turn would reach 360 or more, yaw is set to 0 instead of advancing.
				if ( !(POVCam.localEulerAngles.y + Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LRIGHT) < 360f) ) {
					var yaw = 0;
					var yawAngles = POVCam.localEulerAngles;
					yawAngles.y = yaw;
					POVCam.localEulerAngles = yawAngles;
				}
				else {
					var yaw = POVCam.localEulerAngles.y + Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LRIGHT);
					var yawAngles = POVCam.localEulerAngles;
					yawAngles.y = yaw;
					POVCam.localEulerAngles = yawAngles;
				}
			}
			if ( !(BindingTest.GetInput(InputRequest.LLEFT) <= 0f) ) {
				if ( !(POVCam.localEulerAngles.y + Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LLEFT) > 0f) ) {
					var yaw = 360;
					var yawAngles = POVCam.localEulerAngles;
					yawAngles.y = yaw;
					POVCam.localEulerAngles = yawAngles;
				}
				else {
					// A left turn lowers yaw by the same per-frame step used for turning right.
					var yaw = POVCam.localEulerAngles.y - Time.deltaTime * RotSpeedBase * BindingTest.GetInput(InputRequest.LLEFT);
					var yawAngles = POVCam.localEulerAngles;
					yawAngles.y = yaw;
					POVCam.localEulerAngles = yawAngles;
				}
			}
			// Unity reports pitch in 0 to 360, so any value below 50 snaps back to 359, which
			// keeps free look within about 310 to 359.
			if ( !(POVCam.localEulerAngles.x >= 50f) ) {
				var pitch = 359;
				var pitchAngles = POVCam.localEulerAngles;
				pitchAngles.x = pitch;
				POVCam.localEulerAngles = pitchAngles;
			}
		}
		// Depth and field of view are reset every frame, so only view 2's overrides last while it
		// is selected.
		var povDepth = 0.1982771f;
		var povPosition = POVCam.localPosition;
		povPosition.z = povDepth;
		POVCam.localPosition = povPosition;
		POVCam.GetComponent<Camera>().fieldOfView = 60f;
		// PilotScalfModel is optional and is toggled only when assigned.
		if ( av == 0 ) {
			MainCam.gameObject.SetActive(true);
			POVCam.gameObject.SetActive(false);
			PilotModel.gameObject.SetActive(true);
			if ( !(PilotScalfModel == null) ) {
				PilotScalfModel.gameObject.SetActive(true);
			}
		}
		// Views 1 to 4 rewrite all three angles every frame, so free-look changes only survive in
		// view 5.
		if ( av == 1 ) {
			MainCam.gameObject.SetActive(false);
			POVCam.gameObject.SetActive(true);
			PilotModel.gameObject.SetActive(false);
			if ( !(PilotScalfModel == null) ) {
				PilotScalfModel.gameObject.SetActive(false);
			}
			var pitch = 359;
			var pitchAngles = POVCam.localEulerAngles;
			pitchAngles.x = pitch;
			POVCam.localEulerAngles = pitchAngles;
			var yaw = 0;
			var yawAngles = POVCam.localEulerAngles;
			yawAngles.y = yaw;
			POVCam.localEulerAngles = yawAngles;
			var roll = 0;
			var rollAngles = POVCam.localEulerAngles;
			rollAngles.z = roll;
			POVCam.localEulerAngles = rollAngles;
		}
		// View 2 also moves the camera to depth 0.27 and narrows the field of view to 33.
		if ( av == 2 ) {
			MainCam.gameObject.SetActive(false);
			POVCam.gameObject.SetActive(true);
			PilotModel.gameObject.SetActive(false);
			if ( !(PilotScalfModel == null) ) {
				PilotScalfModel.gameObject.SetActive(false);
			}
			var pitch = 359;
			var pitchAngles = POVCam.localEulerAngles;
			pitchAngles.x = pitch;
			POVCam.localEulerAngles = pitchAngles;
			var yaw = 180;
			var yawAngles = POVCam.localEulerAngles;
			yawAngles.y = yaw;
			POVCam.localEulerAngles = yawAngles;
			var roll = 0;
			var rollAngles = POVCam.localEulerAngles;
			rollAngles.z = roll;
			POVCam.localEulerAngles = rollAngles;
			var depth = 0.27f;
			var position = POVCam.localPosition;
			position.z = depth;
			POVCam.localPosition = position;
			POVCam.GetComponent<Camera>().fieldOfView = 33f;
		}
		if ( av == 3 ) {
			MainCam.gameObject.SetActive(false);
			POVCam.gameObject.SetActive(true);
			PilotModel.gameObject.SetActive(false);
			if ( !(PilotScalfModel == null) ) {
				PilotScalfModel.gameObject.SetActive(false);
			}
			var pitch = 359;
			var pitchAngles = POVCam.localEulerAngles;
			pitchAngles.x = pitch;
			POVCam.localEulerAngles = pitchAngles;
			var yaw = 90;
			var yawAngles = POVCam.localEulerAngles;
			yawAngles.y = yaw;
			POVCam.localEulerAngles = yawAngles;
			var roll = 0;
			var rollAngles = POVCam.localEulerAngles;
			rollAngles.z = roll;
			POVCam.localEulerAngles = rollAngles;
		}
		if ( av == 4 ) {
			MainCam.gameObject.SetActive(false);
			POVCam.gameObject.SetActive(true);
			PilotModel.gameObject.SetActive(false);
			if ( !(PilotScalfModel == null) ) {
				PilotScalfModel.gameObject.SetActive(false);
			}
			var pitch = 359;
			var pitchAngles = POVCam.localEulerAngles;
			pitchAngles.x = pitch;
			POVCam.localEulerAngles = pitchAngles;
			var yaw = 270;
			var yawAngles = POVCam.localEulerAngles;
			yawAngles.y = yaw;
			POVCam.localEulerAngles = yawAngles;
			var roll = 0;
			var rollAngles = POVCam.localEulerAngles;
			rollAngles.z = roll;
			POVCam.localEulerAngles = rollAngles;
		}
		// This mutes the source reached through the component's audio property, and only when
		// GlobalSpeed is exactly zero.
		if ( DogfightController.GlobalSpeed != 0 ) {
			audio.mute = false;
		}
		else {
			audio.mute = true;
		}
		// Target02 shows only in the external view, and Target01 in every other view.
		if ( av == 0 ) {
			Target01.gameObject.SetActive(false);
			Target02.gameObject.SetActive(true);
		}
		else {
			Target01.gameObject.SetActive(true);
			Target02.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Raises the given position by yOffet along this object's up axis; for example, yOffet 2 with
	/// up (0,1,0) moves (0,0,0) to (0,2,0). Rotation comes only from the quaternion, and
	/// RotationTarg is not read.
	/// </summary>
	public virtual void SetCamPoss ( Vector3 PossitionTarg, Vector3 RotationTarg, Quaternion RotationTarg2 ) {
		MainCam.position = PossitionTarg + transform.up * yOffet;
		MainCam.rotation = RotationTarg2;
	}
}
