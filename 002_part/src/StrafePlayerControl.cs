/*
 * Flies the player's plane across a horizontal plane from analog input, keeps it inside the camera
 * view or a four-cornered flight area, caps its speed, banks it, sets engine pitch and handles gun
 * and bombs. OnEnable fixes the speed cap from settings, difficulty and character skill; Start
 * spawns bombs onto bombingLocations. Each Update sets engine pitch and refreshes button bits,
 * then freezes while paused, plays an exit flight at game over, or reads input and moves the
 * plane. targetInputVec is the shared state: GetVariableInput eases it toward the live input,
 * NudgePlane adds to it, and UpdateVariableMovement turns it into a move and a roll.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class StrafePlayerControl : MonoBehaviour
{
	public float forwardSpeedMax = 1.000000f;
	
	/// <summary>
	/// Horizontal distance the plane may cover per second; OnEnable swaps in the easy or hard cap
	/// by difficulty and adds any skill bonus.
	/// </summary>
	public float overAllSpeedCap = 0.2f;
	public float easyDiffSpeedCap = 0.15f;
	public float hardDiffSpeedCap = 0.15f;
	public float forwardSpeedNerfPercent = 0.15f;
	/// <summary>
	/// Defaults to 0, so backward movement, and zero forward input, get no slowdown.
	/// </summary>
	public float reverseSpeedNerfPercent;
	public float sideSpeedNerfPercent = 0.15f;
	public float speedCapSkillExtra = 0.1f;
	
	public AnimationCurve speedChangeGraph;
	public float edgeOfScreenBuffer = 0.1f;
	private Transform thisTransform;
	private MovementEnum sideMovement = MovementEnum.NONE;
	private MovementEnum forwardMovement = MovementEnum.NONE;
	public float aircraftRollAmmount = 30.000000f;
	public Transform planeAngleParent;
	public Camera mainCam;
	public StrafeGunControl gunController;
	/// <summary>
	/// BOUND_BOX mode reads corners 0 to 3: edges 0-1 and 2-3 limit forward and back movement,
	/// edges 3-0 and 1-2 limit sideways movement.
	/// </summary>
	public Transform[] safeFlightAreaCorners;
	/// <summary>
	/// Local x and z of each corner as 2D points, with z stored in y.
	/// </summary>
	private Vector2[] flightArea2DVectors;
	public float edgeSlowDistance = 10.000000f;
	public DropBombAction leftBombAction;
	public DropBombAction rightBombAction;
	public GameObject bombPrefab;
	public int numberOfBombs = 6;
	public Transform[] bombingLocations = new Transform[0];
	/// <summary>
	/// Used as a stack: DropBomb always releases the last bomb added.
	/// </summary>
	private List<Rigidbody> availableBombs = new List<Rigidbody>();
	public PlayerDamageManager playerDamage;
	/// <summary>
	/// Smoothed input with x sideways and z forward, kept at length 1 or less.
	/// </summary>
	private Vector3 targetInputVec = new Vector3(0f, 0f);
	public PlayerEngineSoundManager engineSoundManager;
	public AreaControlType areaControl = AreaControlType.BOUND_BOX;
	public Transform playerTargetPos;
	private GameManager gameManager;
	public float minDistFromCamea = 38f;
	public float maxDistFromCamea = 60f;
	public float pitchAjustAmmount = 0.15f;
	/// <summary>
	/// Eased toward 10 units per second in negative x while the dead plane drifts off screen.
	/// </summary>
	public Vector3 currentDeadVelocity = new Vector3(0f, 0f, 0f);
	public float moveAjustVal = 1.000000f;
	private bool bombDropDown;
	/// <summary>
	/// DropBomb does nothing until Time.time reaches this value; at its default of 0 there is no
	/// delay.
	/// </summary>
	private float bombJamTime;

	public virtual void OnEnable()
	{
		GetGameManager();
		// Settings override the inspector values only once GameSettings reports it has loaded.
		if (GameSettings.settingsLoaded)
		{
			easyDiffSpeedCap = GameSettings.strafeEasySpeedCapFloat;
			overAllSpeedCap = GameSettings.strafeMedSpeedCapFloat;
			hardDiffSpeedCap = GameSettings.strafeHardSpeedCapFloat;
			speedCapSkillExtra = GameSettings.strafeMaxExtraSpeedFromSkillFloat;
			moveAjustVal = GameSettings.strafeAccelerationFloat;
		}
		if (thisTransform == null)
		{
			thisTransform = transform;
		}
		flightArea2DVectors = new Vector2[safeFlightAreaCorners.Length];
		for (int i = 0; i < safeFlightAreaCorners.Length; i++)
		{
			flightArea2DVectors[i] = new Vector2(safeFlightAreaCorners[i].localPosition.x, safeFlightAreaCorners[i].localPosition.z);
		}
		// Difficulty 0 uses the easy cap and 2 the hard cap; any other value keeps the medium cap
		// loaded above.
		if (SaveLoadData.currentSaveData.Difficulty == 0)
		{
			overAllSpeedCap = easyDiffSpeedCap;
		}
		else if (SaveLoadData.currentSaveData.Difficulty == 2)
		{
			overAllSpeedCap = hardDiffSpeedCap;
		}
		float requestSpecificSkills = CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 0);
		if (requestSpecificSkills != 0)
		{
			// Adds a tenth of the skill value times the extra: skill 5 with an extra of 0.1 raises
			// the cap by 0.05.
			overAllSpeedCap += speedCapSkillExtra * (requestSpecificSkills / 10);
		}
	}

	public virtual void Start()
	{
		LevelBlockManager instance = LevelBlockManager.GetInstance();
		if (instance != null)
		{
			// The level's bomb count overrides the inspector value when a LevelBlockManager
			// exists.
			numberOfBombs = instance.noOfBombs;
		}
		SetUpBombs(numberOfBombs);
	}

	private void GetGameManager()
	{
		if (gameManager == null)
		{
			gameManager = GameManager.GetInstance();
		}
	}

	public virtual void Update()
	{
		StrafePlayerControl hp = this;
		UpdateEnginePitch();
		BindingTest.UpdateButtonBits();
		hp.GetGameManager();
		if (gameManager != null)
		{
			// A pause during game over does not stop the exit flight.
			if (gameManager.GetPaused() && !gameManager.GetGameOver())
			{
				return;
			}
			// Game over without a PlayerDamageManager falls through to normal control.
			if (gameManager.GetGameOver() && playerDamage != null)
			{
				if (playerDamage.GetDead())
				{
					hp.PlayerDeadUpdate();
				}
				else
				{
					hp.GameOverUpdate();
				}
				return;
			}
		}
		GetVariableInput();
		UpdateVariableMovement();
	}

	public virtual void UpdateEnginePitch()
	{
		float vec = Vector3.Distance(mainCam.transform.position, transform.position);
		if (vec < minDistFromCamea)
		{
			vec = minDistFromCamea;
		}
		if (vec > maxDistFromCamea)
		{
			vec = maxDistFromCamea;
		}
		// Distance is clamped to the min and max range and mapped to 0..1; with an adjust amount
		// of 0.15, pitch runs from 1.075 nearest down to 0.925 farthest.
		vec = Mathf.InverseLerp(minDistFromCamea, maxDistFromCamea, vec);
		engineSoundManager.SetEnginePitch(1 + pitchAjustAmmount * 0.5f - (pitchAjustAmmount * vec));
	}

	public virtual void NudgePlane(float force)
	{
		// The push is eased away again by GetVariableInput over later frames.
		targetInputVec.x += force;
	}
	
	public virtual void UpdateVariableMovement()
	{
		StrafePlayerControl hp = this;
		if (thisTransform == null)
		{
			thisTransform = transform;
			if (thisTransform == null)
			{
				return;
			}
		}
		// Kept to measure the whole frame's movement for the speed cap at the end.
		Vector3 startPos = thisTransform.position;
		// Per-axis move this frame: x input 1, max speed 1 and deltaTime 0.02 give 0.02, cut to
		// 0.017 by the 0.15 side penalty.
		Vector3 targetMove = targetInputVec * forwardSpeedMax * Time.deltaTime;
		targetMove.x *= (1f - sideSpeedNerfPercent);
		if (targetMove.z > 0)
		{
			targetMove.z *= (1f - forwardSpeedNerfPercent);
		}
		else
		{
			targetMove.z *= (1f - reverseSpeedNerfPercent);
		}
		if (areaControl == AreaControlType.CAMERA)
		{
			thisTransform.position += targetMove;
			float oldFOV;
			DetailedOnScreenData onscreenData;
			Vector3 worldPos;
			Vector3 clampedPos;
			oldFOV = mainCam.fieldOfView;
			// The on-screen test runs with the field of view widened by edgeOfScreenBuffer, 10
			// percent by default, and the old value is restored afterwards.
			mainCam.fieldOfView *= (1f + edgeOfScreenBuffer);
			onscreenData = CheckOnScreen.CheckOnScreenDetailedReturn(mainCam, thisTransform.position, 0);
			// When off screen, only the axis moving further past that edge is undone; viewport y
			// corresponds to world z here.
			if (!onscreenData.onScreen)
			{
				worldPos = mainCam.ViewportToWorldPoint(onscreenData.point);
				if (onscreenData.point.x < 0)
				{
					if (targetMove.x < 0)
					{
						clampedPos = thisTransform.position;
						clampedPos.x = thisTransform.position.x - targetMove.x;
						thisTransform.position = clampedPos;
					}
				}
				else if (onscreenData.point.x > 1 && targetMove.x > 0)
				{
					clampedPos = thisTransform.position;
					clampedPos.x = thisTransform.position.x - targetMove.x;
					thisTransform.position = clampedPos;
				}
				if (onscreenData.point.y < 0)
				{
					if (targetMove.z < 0)
					{
						clampedPos = thisTransform.position;
						clampedPos.z = thisTransform.position.z - targetMove.z;
						thisTransform.position = clampedPos;
					}
				}
				else if (onscreenData.point.y > 1 && targetMove.z > 0)
				{
					clampedPos = thisTransform.position;
					clampedPos.z = thisTransform.position.z - targetMove.z;
					thisTransform.position = clampedPos;
				}
			}
			mainCam.fieldOfView = oldFOV;
		}
		else if (areaControl == AreaControlType.BOUND_BOX)
		{
			// Rebuilt every frame, so corners that move are followed.
			flightArea2DVectors = new Vector2[safeFlightAreaCorners.Length];
			for (int i = 0; i < safeFlightAreaCorners.Length; i++)
			{
				flightArea2DVectors[i] = new Vector2(safeFlightAreaCorners[i].localPosition.x, safeFlightAreaCorners[i].localPosition.z);
			}
			thisTransform.localPosition += targetMove;
			Vector2 planePos = new Vector2(thisTransform.localPosition.x, thisTransform.localPosition.z);
			float areaSide;
			Vector2 testDir;
			IntersectionData intersectionDat;
			Vector3 localPos;
			// A negative side value means the plane has crossed edge 0-1; it is then snapped onto
			// the edge along a probe line parallel to z through its position, applied only when
			// the intersection is possible and not NaN.
			areaSide = hp.PointSideTest(flightArea2DVectors[0], flightArea2DVectors[1], planePos);
			if (areaSide < 0)
			{
				testDir = planePos - new Vector2(0, targetMove.z * 10);
				intersectionDat = MathsUtil.LineIntersection2D(flightArea2DVectors[0], flightArea2DVectors[1], planePos, testDir);
				if (intersectionDat.possible && !float.IsNaN(intersectionDat.data.y))
				{
					localPos = thisTransform.localPosition;
					localPos.x = intersectionDat.data.x;
					localPos.z = intersectionDat.data.y;
					thisTransform.localPosition = localPos;
				}
			}
			Vector2 secondPlanePos = new Vector2(thisTransform.localPosition.x, thisTransform.localPosition.z);
			// The side test uses planePos from before the first snap, while the probe starts at
			// the position after it.
			areaSide = hp.PointSideTest(flightArea2DVectors[2], flightArea2DVectors[3], planePos);
			if (areaSide < 0)
			{
				testDir = secondPlanePos - new Vector2(0, targetMove.z * 10);
				intersectionDat = MathsUtil.LineIntersection2D(flightArea2DVectors[2], flightArea2DVectors[3], secondPlanePos, testDir);
				if (intersectionDat.possible && !float.IsNaN(intersectionDat.data.y))
				{
					localPos = thisTransform.localPosition;
					localPos.x = intersectionDat.data.x;
					localPos.z = intersectionDat.data.y;
					thisTransform.localPosition = localPos;
				}
			}
			Vector2 thirdPlanePos = new Vector2(thisTransform.localPosition.x, thisTransform.localPosition.z);
			areaSide = hp.PointSideTest(flightArea2DVectors[3], flightArea2DVectors[0], thirdPlanePos);
			if (areaSide < 0)
			{
				// Side edges use a probe parallel to x; a zero sideways move is forced to 1 so the
				// two probe points do not coincide.
				testDir = thirdPlanePos - new Vector2(targetMove.x * 10, 0);
				if (targetMove.x == 0)
				{
					targetMove.x = 1;
				}
				thirdPlanePos += new Vector2(targetMove.x * 10, 0);
				intersectionDat = MathsUtil.LineIntersection2D(flightArea2DVectors[3], flightArea2DVectors[0], thirdPlanePos, testDir);
				if (intersectionDat.possible && !float.IsNaN(intersectionDat.data.x))
				{
					localPos = thisTransform.localPosition;
					localPos.x = intersectionDat.data.x;
					localPos.z = intersectionDat.data.y;
					thisTransform.localPosition = localPos;
				}
			}
			Vector2 fourthPlanePos = new Vector2(thisTransform.localPosition.x, thisTransform.localPosition.z);
			areaSide = hp.PointSideTest(flightArea2DVectors[1], flightArea2DVectors[2], fourthPlanePos);
			if (areaSide < 0)
			{
				// Same forcing for the opposite edge, using -1.
				if (targetMove.x == 0)
				{
					targetMove.x = -1;
				}
				testDir = fourthPlanePos - new Vector2(targetMove.x * 10, 0);
				intersectionDat = MathsUtil.LineIntersection2D(flightArea2DVectors[1], flightArea2DVectors[2], fourthPlanePos, testDir);
				if (intersectionDat.possible && !float.IsNaN(intersectionDat.data.x))
				{
					localPos = thisTransform.localPosition;
					localPos.x = intersectionDat.data.x;
					localPos.z = intersectionDat.data.y;
					thisTransform.localPosition = localPos;
				}
			}
		}
		// Roll follows smoothed sideways input: full right, x = 1, gives -30 degrees about z.
		SetTiltAngle(aircraftRollAmmount * -targetInputVec.x);
		float maxMove;
		Vector3 totalMove;
		float moveScale;
		// Caps horizontal world movement after clamping: a cap of 0.2 at deltaTime 0.02 allows
		// 0.004, so a 0.017 move is scaled down to that length, and y is put back to its starting
		// value.
		maxMove = overAllSpeedCap * Time.deltaTime;
		totalMove = thisTransform.position - startPos;
		totalMove.y = 0;
		if (!(totalMove.magnitude <= maxMove) && totalMove.magnitude != 0 && maxMove != 0)
		{
			moveScale = maxMove / totalMove.magnitude;
			totalMove *= moveScale;
			thisTransform.position = startPos + totalMove;
		}
	}

	private void GameOverUpdate()
	{
		// Flies forward at 10 units per second and levels the roll until 20 percent past the top
		// of the view, then flags planeExited.
		if (mainCam.WorldToViewportPoint(thisTransform.position).y < 1.200000f)
		{
			thisTransform.position += new Vector3(0f, 0f, 10.000000f) * Time.deltaTime;
			float eulerZ;
			Vector3 euler;
			eulerZ = Mathf.LerpAngle(planeAngleParent.eulerAngles.z, 0, 10 * Time.deltaTime);
			euler = planeAngleParent.eulerAngles;
			euler.z = eulerZ;
			planeAngleParent.eulerAngles = euler;
		}
		else if (gameManager != null)
		{
			gameManager.planeExited = true;
		}
	}

	private void PlayerDeadUpdate()
	{
		// Drifts left and rolls toward 30 degrees until 20 percent past the left of the view, then
		// flags planeExited.
		if (!(mainCam.WorldToViewportPoint(thisTransform.position).x <= -0.200000f))
		{
			currentDeadVelocity = Vector3.Lerp(currentDeadVelocity, new Vector3(-10f, 0f, 0f), 3 * Time.deltaTime);
			thisTransform.position += currentDeadVelocity * Time.deltaTime;
			float eulerZ;
			Vector3 euler;
			eulerZ = Mathf.LerpAngle(planeAngleParent.eulerAngles.z, 30, 10 * Time.deltaTime);
			euler = planeAngleParent.eulerAngles;
			euler.z = eulerZ;
			planeAngleParent.eulerAngles = euler;
		}
		else if (gameManager != null)
		{
			gameManager.planeExited = true;
		}
	}

	public virtual void SetTiltAngle(float angle)
	{
		if (planeAngleParent == null)
		{
			return;
		}
		float z;
		Vector3 rot;
		z = angle;
		rot = planeAngleParent.eulerAngles;
		// Replaces only the z angle, so pitch and yaw set elsewhere are kept.
		rot.z = z;
		planeAngleParent.eulerAngles = rot;
	}
	
	public virtual void GetVariableInput()
	{
		float upInput = BindingTest.GetInput(InputRequest.UP);
		float downInput = BindingTest.GetInput(InputRequest.DOWN);
		float leftInput = BindingTest.GetInput(InputRequest.LEFT);
		float rightInput = BindingTest.GetInput(InputRequest.RIGHT);
		Vector3 newTargInputVec = new Vector3(0f, 0f, 0f);
		targetInputVec.y = 0;
		// Each direction has a 0.1 dead zone; if up and down are both held, down wins.
		if (!(upInput <= 0.100000f) && !(downInput <= 0.100000f))
		{
			newTargInputVec.z = -downInput;
		}
		else if (!(upInput <= 0.100000f))
		{
			newTargInputVec.z = upInput;
		}
		else if (!(downInput <= 0.100000f))
		{
			newTargInputVec.z = -downInput;
		}
		else
		{
			newTargInputVec.z = 0;
		}
		// If left and right are both held, left wins.
		if (!(leftInput <= 0.100000f) && !(rightInput <= 0.100000f))
		{
			newTargInputVec.x = -leftInput;
		}
		else if (!(leftInput <= 0.100000f))
		{
			newTargInputVec.x = -leftInput;
		}
		else if (!(rightInput <= 0.100000f))
		{
			newTargInputVec.x = rightInput;
		}
		else
		{
			newTargInputVec.x = 0;
		}
		// Limits diagonal input to length 1 so it is no faster than a single direction.
		if (!(newTargInputVec.magnitude <= 1.000000f))
		{
			newTargInputVec.Normalize();
		}
		if (newTargInputVec != targetInputVec)
		{
			// Moves a fraction moveAjustVal times deltaTime of the way each frame: with 1 at
			// deltaTime 0.02, 2 percent of the gap.
			targetInputVec = Vector3.Lerp(targetInputVec, newTargInputVec, moveAjustVal * Time.deltaTime);
		}
		// Components within 0.01 of zero snap to 0 so easing comes to rest instead of creeping.
		if (!(targetInputVec.x >= 0.010000f) && !(targetInputVec.x <= -0.010000f))
		{
			targetInputVec.x = 0;
		}
		if (!(targetInputVec.z >= 0.010000f) && !(targetInputVec.z <= -0.010000f))
		{
			targetInputVec.z = 0;
		}
		if (!(targetInputVec.magnitude <= 1.000000f))
		{
			targetInputVec.Normalize();
		}
		if (gunController != null)
		{
			if (!(BindingTest.GetInput(InputRequest.SHOOT) <= 0.200000f))
			{
				gunController.fireGun = true;
			}
			else
			{
				gunController.fireGun = false;
			}
		}
		// Bombs drop on the button-down report, not while the button is held.
		if (BindingTest.ButtonDownGet(InputRequest.BOMB))
		{
			DropBomb();
		}
	}
	
	/// <summary>
	/// Digital form of the input: when both opposite directions are held, the current state is
	/// kept, or set to RIGHT or FORWARD if it was NONE.
	/// </summary>
	public virtual void GetInput()
	{
		bool rightDown = false;
		if (!(BindingTest.GetInput(InputRequest.RIGHT) <= 0.200000f))
		{
			rightDown = true;
		}
		bool leftDown = false;
		if (!(BindingTest.GetInput(InputRequest.LEFT) <= 0.200000f))
		{
			leftDown = true;
		}
		if (((rightDown ? 1 : 0) == 1) && ((leftDown ? 1 : 0) == 1))
		{
			if (sideMovement == MovementEnum.NONE)
			{
				sideMovement = MovementEnum.RIGHT;
			}
		}
		else if ((rightDown ? 1 : 0) == 1)
		{
			sideMovement = MovementEnum.RIGHT;
		}
		else if ((leftDown ? 1 : 0) == 1)
		{
			sideMovement = MovementEnum.LEFT;
		}
		else
		{
			sideMovement = MovementEnum.NONE;
		}
		bool upDown = false;
		if (!(BindingTest.GetInput(InputRequest.UP) <= 0.500000f))
		{
			upDown = true;
		}
		bool downDown = false;
		if (!(BindingTest.GetInput(InputRequest.DOWN) <= 0.500000f))
		{
			downDown = true;
		}
		if (((upDown ? 1 : 0) == 1) && ((downDown ? 1 : 0) == 1))
		{
			if (forwardMovement == MovementEnum.NONE)
			{
				forwardMovement = MovementEnum.FORWARD;
			}
		}
		else if ((upDown ? 1 : 0) == 1)
		{
			forwardMovement = MovementEnum.FORWARD;
		}
		else if ((downDown ? 1 : 0) == 1)
		{
			forwardMovement = MovementEnum.BACK;
		}
		else
		{
			forwardMovement = MovementEnum.NONE;
		}
		if (gunController != null)
		{
			if (!(BindingTest.GetInput(InputRequest.SHOOT) <= 0.200000f))
			{
				gunController.fireGun = true;
			}
			else
			{
				gunController.fireGun = false;
			}
		}
	}
	
	public virtual void SetUpBombs(int noOfBombs)
	{
		// The count is limited to the number of slots and recorded for scoring before spawning, so
		// it counts slots rather than bombs actually created.
		if (noOfBombs > bombingLocations.Length)
		{
			noOfBombs = bombingLocations.Length;
		}
		LevelBlockManager instance = LevelBlockManager.GetInstance();
		ScoreCalcBombing.startingNumberOfBombs = noOfBombs;
		if (bombPrefab != null)
		{
			for (int i = 0; i < noOfBombs; i++)
			{
				if (bombingLocations[i] != null)
				{
					GameObject nBomb;
					nBomb = Instantiate(bombPrefab) as GameObject;
					// Only bombs with a rigidbody are stored; each is frozen and seated at its
					// slot's origin.
					if (nBomb != null && nBomb.rigidbody != null)
					{
						nBomb.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						availableBombs.Add(nBomb.rigidbody);
						nBomb.transform.parent = bombingLocations[i];
						nBomb.transform.localPosition = new Vector3(0f, 0f, 0f);
						nBomb.transform.localRotation = Quaternion.identity;
					}
				}
			}
		}
	}
	
	public virtual void SetBombJam(float jamTime)
	{
	}
	
	public virtual void DropBomb()
	{
		if (!(Time.time >= bombJamTime))
		{
			return;
		}
		if (availableBombs.Count > 0)
		{
			// Releases the last bomb: it is unparented, left with positions frozen and a small
			// spin about x, and its BombDropControl, if present, starts the drop.
			availableBombs[availableBombs.Count - 1].transform.parent = null;
			availableBombs[availableBombs.Count - 1].constraints = RigidbodyConstraints.None;
			availableBombs[availableBombs.Count - 1].constraints = RigidbodyConstraints.FreezePosition;
			availableBombs[availableBombs.Count - 1].angularVelocity = new Vector3(-0.200000f, 0f, 0f);
			BombDropControl dropScript;
			dropScript = availableBombs[availableBombs.Count - 1].gameObject.GetComponent(typeof(BombDropControl)) as BombDropControl;
			if (dropScript != null)
			{
				dropScript.StartDrop();
			}
			availableBombs.RemoveAt(availableBombs.Count - 1);
		}
	}
	
	public virtual float CheckInView()
	{
		StrafePlayerControl hp = this;
		Vector2 planePos;
		float minSide;
		int i;
		float planeSide;
		Vector3 localPos = thisTransform.localPosition;
		planePos = new Vector2(localPos.x, localPos.z);
		minSide = 100f;
		if (flightArea2DVectors.Length >= 2)
		{
			// Returns the smallest side value over all edges, 100 with fewer than two corners, or
			// the closing edge's value alone when it is 0 or below.
			minSide=hp.PointSideTest(flightArea2DVectors[flightArea2DVectors.Length-1], flightArea2DVectors[0], planePos);
			if (!(minSide <= 0))
			{
				for (i = 0;(i < flightArea2DVectors.Length - 1);++i)
				{
					planeSide = hp.PointSideTest(flightArea2DVectors[i], flightArea2DVectors[i + 1], planePos);
					if (!(planeSide >= minSide))
					{
						minSide = planeSide;
					}
				}
			}
		}
		return minSide;
	}
	
	public virtual float CheckInView(bool checkSides)
	{
		StrafePlayerControl hp = this;
		Vector2 planePos;
		float minSide;
		float side1;
		float side2;
		Vector3 localPos = thisTransform.localPosition;
		planePos = new Vector2(localPos.x, localPos.z);
		minSide = 100f;
		// Needs exactly four corners, otherwise 100; checkSides tests edges 3-0 and 1-2, otherwise
		// edges 0-1 and 2-3.
		if (flightArea2DVectors.Length == 4)
		{
			if (checkSides)
			{
				minSide = hp.PointSideTest(flightArea2DVectors[3], flightArea2DVectors[0], planePos);
				side1 = hp.PointSideTest(flightArea2DVectors[1], flightArea2DVectors[2], planePos);
				if (!(side1 >= minSide))
				{
					minSide = side1;
				}
			}
			else
			{
				minSide = hp.PointSideTest(flightArea2DVectors[0], flightArea2DVectors[1], planePos);
				side2 = hp.PointSideTest(flightArea2DVectors[2], flightArea2DVectors[3], planePos);
				if (!(side2 >= minSide))
				{
					minSide = side2;
				}
			}
		}
		return minSide;
	}
	
	/// <summary>
	/// As called, testPoint and p1 are the edge ends and p2 is the plane; edge (0,0)-(1,0) with
	/// plane (0.5,1) gives -1, and the size grows with the distance from the edge.
	/// </summary>
	private float PointSideTest(Vector2 testPoint, Vector2 p1, Vector2 p2)
	{
		StrafePlayerControl hp = this;
		Vector2 planeToSide;
		Vector2 camToSide;
		planeToSide = new Vector2(p2.x - p1.x, p2.y - p1.y);
		camToSide = new Vector2(p2.x - testPoint.x, p2.y - testPoint.y);
		return hp.CrossProd(planeToSide, camToSide);
	}
	
	private float CrossProd(Vector2 p1, Vector2 p2)
	{
		// z component of the 3D cross product of the two vectors with z set to 0.
		return p1.x * p2.y - p1.y * p2.x;
	}
	
	public virtual void Main()
	{
	}
	
}
