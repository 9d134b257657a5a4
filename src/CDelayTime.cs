/*
 * Waits for the given seconds doing nothing, pausing a sequence between steps.
 */
using UnityEngine;

public class CDelayTime : CAction
{
	public static CDelayTime create(GameObject holder, float seconds)
	{
		CDelayTime action = holder.AddComponent<CDelayTime>();
		action.mDuration = seconds;
		return action;
	}
}
