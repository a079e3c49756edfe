/*
 * Keeps a spinning, pulsing marker under an enemy, shown only when the save's Targets setting is
 * on or a tutorial is running. SetUp finds the enemy on the root object, detaches the marker and
 * snaps it to the enemy's transform. Update then follows that transform every frame, and animates
 * only when not in the intro-excluded pause and when the player is within range. Once the enemy is
 * dead, it fades the renderer's alpha over deadTime and then deactivates itself.
 */
using UnityEngine;
using System;

[Serializable]
public class GroundTargetReticle : MonoBehaviour
{
	public BaseEnemy baseEnemy;
	public Transform target;
	public Renderer targetRenderer;
	public float spinSpeed = 1f;
	public float scaleSpeed = 1f;
	public AnimationCurve scaleCurve = new AnimationCurve();
	public Vector3 maxScale = new Vector3(1f, 1f, 1f);
	/// <summary>
	/// Length in seconds of the fade after the enemy dies; it also scales the alpha computed in
	/// Update.
	/// </summary>
	private float deadTime = 0.500000f;
	public Transform baseTrans;
	private float currentScaleTime;
	private Vector3 startScale = new Vector3(1f, 1f, 1f);
	private float currentDeadTime;
	private GameManager gameManager;
	private Transform playerPos;
	public float activeDistance = 50f;

	public virtual void OnEnable()
	{
		if (ZenraviaScenes.TutorialEngaged)
		{
			if (target != null)
			{
				target.gameObject.SetActive(true);
			}
			gameObject.SetActive(true);
		}
		else
		{
			if (target != null)
			{
				target.gameObject.SetActive(SaveLoadData.currentSaveData.Targets);
			}
			gameObject.SetActive(SaveLoadData.currentSaveData.Targets);
		}
		currentDeadTime = deadTime;
		// Squared in place so ShouldRun can compare against sqrMagnitude without a square root;
		// the default 50 becomes 2500.
		activeDistance *= activeDistance;
	}

	public virtual void SetUp()
	{
		GroundTargetReticle hp = this;
		BaseEnemy foundEnemy;
		// An enemy on the root object replaces any enemy assigned in the inspector; when none is
		// found the inspector value stays.
		foundEnemy = transform.root.gameObject.GetComponent<BaseEnemy>();
		if (foundEnemy != null)
		{
			baseEnemy = foundEnemy;
		}
		if (!ZenraviaScenes.TutorialEngaged)
		{
			if (baseEnemy != null)
			{
				gameObject.SetActive(SaveLoadData.currentSaveData.Targets && !(baseEnemy.IsDead()));
			}
			else
			{
				gameObject.SetActive(SaveLoadData.currentSaveData.Targets);
			}
		}
		if (target != null)
		{
			startScale = target.localScale;
		}
		currentDeadTime = deadTime;
		if (baseEnemy != null && baseTrans == null)
		{
			baseTrans = baseEnemy.transform;
		}
		if (baseTrans != null)
		{
			// Once unparented, the marker's position comes only from copying baseTrans.position,
			// here and in Update.
			transform.parent = null;
		}
		if (baseTrans != null)
		{
			transform.position = baseTrans.position;
		}
		hp.GetGameManager();
	}

	public virtual void Update()
	{
		GroundTargetReticle hp = this;
		hp.GetGameManager();
		if (gameManager != null && gameManager.GetIntroExcludedsPaused())
		{
			return;
		}
		// Following happens before the range check, so the marker stays under the enemy even while
		// its animation is skipped.
		if (baseTrans != null)
		{
			transform.position = baseTrans.position;
		}
		if (!hp.ShouldRun())
		{
			return;
		}
		if (baseEnemy != null && baseEnemy.IsDead())
		{
			if (targetRenderer != null)
			{
				if (currentDeadTime <= 0)
				{
					gameObject.SetActive(false);
				}
				else if (targetRenderer.material != null)
				{
					float alpha;
					Color matCol;
					// Alpha is the fraction of fade time left: with deadTime 0.5 and 0.25 seconds
					// remaining, alpha is 0.5.
					alpha = Mathf.Lerp(0, 1, 1 / deadTime * currentDeadTime);
					matCol = targetRenderer.material.color;
					matCol.a = alpha;
					targetRenderer.material.color = matCol;
				}
				currentDeadTime -= Time.deltaTime;
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		// Spin and pulse continue while the marker fades out.
		hp.UpdateRet();
	}
	
	private void UpdateRet()
	{
		if (target != null)
		{
			target.Rotate(0f, spinSpeed * Time.deltaTime, 0f);
			currentScaleTime += scaleSpeed * Time.deltaTime;
			// Wraps the curve time back to 0 after it passes 1, so with scaleSpeed 1 the pulse
			// repeats about once a second.
			if (!(currentScaleTime <= 1))
			{
				currentScaleTime = 0;
			}
			target.localScale = Vector3.Lerp(startScale, maxScale, scaleCurve.Evaluate(currentScaleTime));
		}
	}
	
	private void GetGameManager()
	{
		if (gameManager == null)
		{
			gameManager = GameManager.GetInstance();
		}
	}
	
	private bool ShouldRun()
	{
		if (playerPos == null)
		{
			if (gameManager == null)
			{
				return false;
			}
			playerPos = gameManager.playerTrans;
		}
		// Returns false until the game manager exists and supplies a player transform, which is
		// then cached.
		return playerPos != null && target != null && ((playerPos.position - transform.position).sqrMagnitude < activeDistance);
	}
	
	public virtual void Main()
	{
	}
	
}
