/*
 * Invokes the assigned Boo ICallable with an empty argument array, and does nothing if none is
 * set.
 */
using System;
using Boo.Lang;

[Serializable]
public class DelegateCallerAction : BaseAction
{
	public ICallable functionToCall;

	public override void OnAction()
	{
		if (!(functionToCall == null))
		{
			functionToCall.Call(new object[0]);
		}
	}
}
