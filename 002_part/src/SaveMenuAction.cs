/*
 * Save-slot screen button that plays the click sound and forwards its task to the matching
 * SaveSlot method. It covers loading, deleting with confirmation, changing difficulty, the target
 * setting, confirming or cancelling a new save, and going back.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveMenuAction : BaseAction
{
	public SaveSlot MenuTarg;
	[Serializable]
	public enum SaveMenuTasks
	{
		Load,
		Delete,
		DeleteYes,
		DeleteNo,
		DiffLeft,
		DiffRight,
		Target,
		CancelNew,
		OkNew,
        Back
	}
	public SaveMenuTasks saveMenuTask;
	/// <summary>
	/// Only the Load and Delete tasks pass this slot number. The other tasks ignore it.
	/// </summary>
	public int slotifTrue;
	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
	    if (saveMenuTask == SaveMenuTasks.Load)
			MenuTarg.LoadItem(slotifTrue);
		if (saveMenuTask == SaveMenuTasks.Delete)
			MenuTarg.DeleteItem(slotifTrue);
		if (saveMenuTask == SaveMenuTasks.DeleteYes)
			MenuTarg.DeleteYes();
		if (saveMenuTask == SaveMenuTasks.DeleteNo)
			MenuTarg.DeleteNo();
		if (saveMenuTask == SaveMenuTasks.DiffLeft)
			MenuTarg.DifficultyLeft();
		if (saveMenuTask == SaveMenuTasks.DiffRight)	
			MenuTarg.DifficultyRight();
		if (saveMenuTask == SaveMenuTasks.Target)
			MenuTarg.TargetBtn();
		if (saveMenuTask == SaveMenuTasks.CancelNew)
			MenuTarg.CancelNew();
		if (saveMenuTask == SaveMenuTasks.OkNew)
			MenuTarg.OkNew();
        if (saveMenuTask == SaveMenuTasks.Back)
            MenuTarg.BackBtn();
	
	}
}
