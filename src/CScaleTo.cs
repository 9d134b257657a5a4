/*
 * Scales a target's x and y linearly to a given size over the duration.
 */
using UnityEngine;

public class CScaleTo : CAction
{
	private GameObject mTarget;
	private Vector3 mStartScale;
	private Vector3 mEndScale;
	
	public static CScaleTo create(GameObject holder, GameObject target, Vector2 scale, float duration)
	{
		CScaleTo action = holder.AddComponent<CScaleTo>();
		action.mTarget = target;
		// z keeps the local scale the target had when the action was created.
		action.mEndScale = new Vector3(scale.x, scale.y, target.transform.localScale.z);
		action.mDuration = duration;
		return action;
	}
	
	public override void runAction()
	{
		base.runAction();
		// The start scale is taken at run time, so in a sequence it follows on from the previous
		// step's result.
		mStartScale = mTarget.transform.localScale;
	}
	
	protected override void updateAction(float ratio)
	{
		mTarget.transform.localScale = mStartScale + (mEndScale - mStartScale) * ratio;
	}
}
