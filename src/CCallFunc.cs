/*
 * Calls a delegate once its delay has passed, as a step that can sit in a CSequence. With a zero
 * delay, the call comes on the action's first update after runAction.
 */
using UnityEngine;

public class CCallFunc : CAction
{
	public delegate void CallBack();
	
	private CallBack mCallBack;
	private bool mDestroyHolder = false;
	
	public static CCallFunc create(GameObject holder, CallBack callBack)
	{
		return createCallAfterDelay(holder, callBack, 0);
	}
	
	public static CCallFunc createCallAfterDelay(GameObject holder, CallBack callBack, float delay)
	{
		CCallFunc action = holder.AddComponent<CCallFunc>();
		action.mCallBack = callBack;
		action.mDuration = delay;
		return action;
	}
	
	// Runs on a holder of its own, which goes once the call is made.
	public static CCallFunc createCallAfterDelay(CallBack callBack, float delay)
	{
		CCallFunc action = createCallAfterDelay(new GameObject("Call After Delay"), callBack, delay);
		action.mDestroyHolder = true;
		return action;
	}
	
	protected override void updateAction(float ratio)
	{
		// Frames before the delay ends only wait; the call is made once, when the ratio reaches 1.
		if(ratio < 1)
			return;
		
		mCallBack();
		// The holder is destroyed only when this action created it.
		if(mDestroyHolder)
			Destroy(gameObject);
	}
}
