/*
 * Moves a target in a straight line to a world position over the duration.
 */
using UnityEngine;

public class CMoveTo : CAction
{
	private GameObject mTarget;
	private Vector3 mStartPosition;
	private Vector3 mEndPosition;
	
	public static CMoveTo create(GameObject holder, GameObject target, Vector3 position, float duration)
	{
		CMoveTo action = holder.AddComponent<CMoveTo>();
		action.mTarget = target;
		action.mEndPosition = position;
		action.mDuration = duration;
		return action;
	}
	
	public override void runAction()
	{
		base.runAction();
		// The start is read when the action runs, so a move queued in a sequence begins from
		// wherever earlier steps left the target.
		mStartPosition = mTarget.transform.position;
	}
	
	protected override void updateAction(float ratio)
	{
		mTarget.transform.position = mStartPosition + (mEndPosition - mStartPosition) * ratio;
	}
}
