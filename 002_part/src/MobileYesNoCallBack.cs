/*
 * Holds the two Boo callables of a yes/no prompt. Each call method invokes its callable with an
 * empty argument array and skips it when unset.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileYesNoCallBack : MonoBehaviour
{
	public Boo.Lang.ICallable yesCallBack;
	public Boo.Lang.ICallable noCallBack;
	
	public virtual void CallYesCallBack()
	{
		if ( yesCallBack != null )
		{
			yesCallBack.Call( new object[0]);
		}
	}
	
	public virtual void CallNoCallBack()
	{
		if ( noCallBack != null )
		{
			noCallBack.Call( new object[0]);
		}
	}
}
