/*
 * Key-binding button that starts rebinding for its ButtonID, shows the current binding text, and
 * highlights itself while it is the key being set.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyBindButton : BaseAction
{

	public Texture2D NormalTexture;
	public Texture2D DownTexture;
		
	public Options menu;
	
	public Vector2 ButtonID;

	public GUITextExp TextAttached;

	public virtual void OnEnable()
	{
		SetTexture();	
	}
	
	public override void OnAction()
	{
		// After the binding state changes, every KeyBindButton in the scene redraws. The button
		// whose ButtonID equals BindingTest.SettingKey shows DownTexture and all others show
		// NormalTexture.
		BindingTest.settingnewKey = true;
        BindingTest.SetKeyChanging(ButtonID);
		SetAllTextures();
	}
	
	public virtual void OnGUI()
	{	
		// Refreshed on every GUI pass, so the label follows binding changes without any explicit
		// update.
		TextAttached.TextString = BindingTest.GetText(ButtonID);
	}
	
	private void SetAllTextures()
	{
		KeyBindButton[] buttons = FindObjectsOfType<KeyBindButton>();
		for (int i = 0; i < buttons.Length; i++)
            if (buttons[i] != null) buttons[i].SetTexture();
        
	}

	public virtual void SetTexture()
    {
		if (BindingTest.SettingKey == ButtonID) renderer.material.mainTexture = DownTexture;
		else renderer.material.mainTexture = NormalTexture;
	}
	
}
