/*
 * Tells every BaseEnemy currently found in the scene to set up its reticules again.
 */
using UnityEngine;
using System;

[Serializable]
public class StrafeDogfightPauseReticuleToggleAction : BaseAction
{
	public override void OnAction()
	{
		BaseEnemy[] baseEnemies = FindObjectsOfType<BaseEnemy>();
		for (int i = 0; i < baseEnemies.Length; i++)
		{
			if (baseEnemies[i] != null)
			{
				baseEnemies[i].SetUpReticules();
			}
		}
	}
	
}
