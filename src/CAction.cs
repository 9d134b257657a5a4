using UnityEngine;

/// <summary>
/// Base of the actions. Each action sits on its holder game object, so deactivating the holder
/// pauses it and destroying the holder cancels it. Nothing happens until runAction.
/// </summary>
public class CAction : MonoBehaviour
{
	public CSequence mSequence;
	protected bool mIsRunning = false;
	protected float mDuration = 0;
	protected float mElapsedTime = 0;
	
	public virtual void runAction()
	{
		mIsRunning = true;
		mElapsedTime = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!mIsRunning)
			return;
		
		mElapsedTime += Time.deltaTime;
		float ratio = (mDuration > 0) ? Mathf.Clamp(mElapsedTime / mDuration, 0, 1) : 1;
		updateAction(ratio);
		if(ratio >= 1)
			actionDone();
	}
	
	protected virtual void updateAction(float ratio)
	{
	}
	
	// A finished action removes itself and lets its sequence go on.
	protected void actionDone()
	{
		mIsRunning = false;
		Destroy(this);
		if(mSequence != null)
			mSequence.runNextAction();
	}
}
