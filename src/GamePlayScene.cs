/*
 * Loads level 1 on Start. On Revive, it pauses the deer and records any new best kill for the
 * current weapon and overall. After mReviveDelay seconds it clears the misses, resets the life
 * sign, resumes the deer and reloads the gun. LoadNextLevel also has DucksManager update its
 * creation delay and spawn afresh for the new level.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the levels and revives the hunter when the misses reach GameOverLimit.
/// </summary>
public class GamePlayScene : MonoBehaviour
{
	public int GameOverLimit = 5;
	public float mReviveDelay = 2;
	public int mCurrentLevel = 1;
	
	public static GamePlayScene mInstance;
	
	public static GamePlayScene Instance
	{
		get
		{
			return mInstance;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		mInstance = this;
		LevelManager._instances.CurrentLevelData(mCurrentLevel);
	}
	
	// After the last level, the last one repeats.
	public void LoadNextLevel()
	{
		// With two levels, successive calls give 2, 2, 2, and so on, since the count stops at the
		// array length.
		if(mCurrentLevel < LevelManager._instances._level.Length)
			mCurrentLevel ++;
		
		LevelManager._instances.CurrentLevelData(mCurrentLevel);
		DucksManager.mInstance.Update_mCreateDucksDelay();
		DucksManager.mInstance.CreateDuckFirstTime();
	}
	
	public void Revive()
	{
		DucksManager.mInstance.pauseAllDuckMovements();
		
		int noOfKill = HudLayerItemsManager.Instance.NoOfDucksKilled;
		// The weapon's record is set without passing the kill count, while the overall record is
		// given noOfKill directly.
		if(noOfKill > WeaponsManager.mInstance.getCurrentWeaponBestKill())
			WeaponsManager.mInstance.setCurrentWeaponBestKill();
		if(noOfKill > GameDataManager._instances.GetBestKill())
			GameDataManager._instances.SetBestKill(noOfKill);
		
		StartCoroutine(ReviveTheHunter());
	}
	
	IEnumerator ReviveTheHunter()
	{
		yield return new WaitForSeconds(mReviveDelay);
		
		// Misses go back to 0 before the life sign is redrawn, because its picture is chosen by
		// the miss count, so it shows picture 0.
		WeaponsManager.mInstance.NoOfBulletMised = 0;
		HudLayerItemsManager.Instance.mChangeTextureOfLife();
		DucksManager.mInstance.resumeAllDuckMovements();
		WeaponsManager.mInstance.ReloadCurrentWeaponAfterRevive();
	}
}
