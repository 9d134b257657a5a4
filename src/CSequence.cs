using UnityEngine;

/// <summary>
/// Runs its actions one after another, each starting when the one before it ends.
/// </summary>
public class CSequence : CAction
{
	private CAction[] mActions;
	private int mCurrentAction;
	
	public static CSequence create(GameObject holder, params CAction[] actions)
	{
		CSequence sequence = holder.AddComponent<CSequence>();
		sequence.mActions = actions;
		foreach(CAction action in actions)
			action.mSequence = sequence;
		return sequence;
	}
	
	public override void runAction()
	{
		mCurrentAction = -1;
		runNextAction();
	}
	
	public void runNextAction()
	{
		mCurrentAction++;
		if(mCurrentAction < mActions.Length)
			mActions[mCurrentAction].runAction();
		else
			actionDone();
	}
}
