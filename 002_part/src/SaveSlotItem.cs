/*
 * A single save-slot row that forwards its delete and load button presses to SaveManagerHandle
 * with its own index; without a handle, both presses do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveSlotItem : MonoBehaviour
{
	public TextMesh slotNameText;

	public GameObject deleteButton;

	public SaveManagerHandle saveManagerHandle;

	/// <summary>
	/// Stays -1 until SaveManagerHandle assigns the real index when it spawns the row.
	/// </summary>
	public int thisSlotIndex = -1;

	public virtual void DeleteSlot()
	{
		if ((UnityEngine.Object)saveManagerHandle != (UnityEngine.Object)null)
		{
			saveManagerHandle.RequestSlotDelete(thisSlotIndex);
		}
	}

	public virtual void LoadSlot()
	{
		if ((UnityEngine.Object)saveManagerHandle != (UnityEngine.Object)null)
		{
			saveManagerHandle.LoadSlot(thisSlotIndex);
		}
	}

	public virtual void Main()
	{
	}
}
