/*
 * Test component that sets up bindings through BindingTest.SetDefaultsorSettings on start. Each
 * frame it prints Up, Down, Left or Right for every menu-navigation request whose GetInput value
 * is above zero, so several can print in one frame.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class testbinding : MonoBehaviour
{
	public testbinding()
	{}

	public virtual void Start()
	{
		BindingTest.SetDefaultsorSettings();
	}

	public virtual void Update()
	{
		if (BindingTest.GetInput(InputRequest.MenuNavUp) > 0f)
		{
			print("Up");
		}
		if (BindingTest.GetInput(InputRequest.MenuNavDown) > 0f)
		{
			print("Down");
		}
		if (BindingTest.GetInput(InputRequest.MenuNavLeft) > 0f)
		{
			print("Left");
		}
		if (BindingTest.GetInput(InputRequest.MenuNavRight) > 0f)
		{
			print("Right");
		}
	}

	public virtual void Main()
	{
	}
}
