/*
 * Gun number 1: it reads its stats from the level data at start, then casts a ray on each fire
 * call from the weapon camera position along world forward. Named limb, neck and pelvis colliders
 * are reported to the weapons manager as leg, head and body shots. Other hits, and no hit at all,
 * are counted as misses. The base class handles spent bullets and reloads.
 */
using UnityEngine;

public class WinchesterRifle  : WeaponBaseClass {
	
	
	private float mScaleUpRatio = 1.5f;
	private float mAnimateDuration = 0.1f;
	
	/// <summary>
	/// Best kill count for this gun, stored in PlayerPrefs; it reads 0 until a value has been set.
	/// </summary>
	public static int WeaponBestKill
	{
		get
		{
			return PlayerPrefs.GetInt("WinchesterRifle_BestKill");
		}
		set
		{
			PlayerPrefs.SetInt("WinchesterRifle_BestKill",value);
		}
	}
	
	
	// Use this for initialization
	
	void Start () {

		GunNo=1;
		WeaponsManager.mInstance.GunNoInWeaponsManager= GunNo;
		
		GunLevels._instances.CurrentLevelData(GunNo);
		
		mNoOfBulletsInCatridge = GunLevels._instances._currentNumberOfBullet;
		mReloadTimeForTheGun =GunLevels._instances._CurrentGunReloadingTime;
		
		// An odd SniperCtr slows camera panning to a fifth, so a movement of 10 pans at 2.
		if(PlayerPrefs.GetInt("SniperCtr")%2 ==0)
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement;
		else
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement /5f;
		
		mReloadSoundName = "Gun1Reload";
		
		HudLayerItemsManager.mInstance.FiringFrequncy = GunLevels._instances._CurrenFireingFrequncy;
		
		// Seeds the bullet keys only on the first run; the flag keeps later starts from resetting
		// them.
		if(PlayerPrefs.GetInt("InitializeGun1") ==0)
		{
			PlayerPrefs.SetInt("FiredBullet1",0);
			PlayerPrefs.SetInt("TotalNoOfBullentInGun1",GunLevels._instances._CurrentTotalNoOfMagazine);
			PlayerPrefs.SetInt("InitializeGun1",1);
		}
		stotalNoOfBullent = "TotalNoOfBullentInGun1";
		sFiredBullet = "FiredBullet1";
		
		// Sets the magazine count for gun 1 to 1 on every start, before init begins the first
		// reload.
		GameDataManager._instances.SetNoOfMagazine_1(1);
		init();
		
	}
	
	// Update is called once per frame

	void Update () {
	
	}
	
	public override void ReloadGunAfterRevive ()
	{
		base.ReloadGunAfterRevive ();
	}
	
	public override void fireTheWeapon ()
	{
	
		int mBulletMisedCount=0;
		
		// Nothing happens with an empty cartridge or while the fire pulse is running; no sound
		// plays and no miss is counted.
		if(mBulletsRemainingInCatridge ==0 || !mIsWeaponActive){
			return ;
		}
			
		
		PlayAudioSounds.Instance.playSound("Gun1Fire");
		RaycastHit Hit=new RaycastHit();
		Ray rayCast = new Ray(WeaponsManager.Instance.mWeaponCamera.transform.position, Vector3.forward);
		
		if(Physics.Raycast(rayCast , out Hit ,float.PositiveInfinity))
		{
			
			if(Hit.collider.name.Equals("Base HumanLThigh") || Hit.collider.name.Equals("Base HumanLCalf") || Hit.collider.name.Equals("Base HumanLFoot") || Hit.collider.name.Equals("Base HumanRThigh") ||Hit.collider.name.Equals("Base HumanRCalf") || Hit.collider.name.Equals("Base HumanRFoot") )
			{
				WeaponsManager.Instance.weaponFired(geDeerHitType.LegShot , Hit.point,GetHitedObj(Hit));
				
				Debug.Log("Legshort"+Hit.transform.parent.parent.parent.name);
				
			}
			else if(Hit.collider.name.Equals("Base HumanNeck"))
			{
				Debug.Log("head"+Hit.transform.parent.parent.name);
				WeaponsManager.Instance.weaponFired(geDeerHitType.HeadShot , Hit.point,GetHitedObj(Hit));
			}
			else if(Hit.collider.name.Equals("Base HumanPelvis"))
			{
				Debug.Log("boady"+Hit.transform.parent.name);
				// For the pelvis, the duck is taken from the collider's direct parent, because
				// GetHitedObj returns null for this bone.
				WeaponsManager.Instance.weaponFired(geDeerHitType.BodyShot , Hit.point,Hit.transform.parent.GetComponent<DuckBaseClass>());
				
			}
			else
			{
				
				mBulletMisedCount=WeaponsManager.mInstance.BulletMisedTheDuck();
			}
			
		}
		else
		{
			mBulletMisedCount=WeaponsManager.mInstance.BulletMisedTheDuck();
		}
		
		// A miss count of 1 means the limit was reached, so the bullet is spent without the reload
		// check.
		if(mBulletMisedCount==0)
		{base.fireTheWeapon();}
		else
		{
			base.fireTheWeaponAtReviveTym ();}
		
	}
	
	
	
	protected override void animateTheWeapon ()
	{
		base.animateTheWeapon ();
		
		// Firing stays blocked for 0.1 s while the gun scales up to 1.5 times and back; the final
		// callback enables it again.
		disableTheWeapon();
		CommonData.removeAllActionsFrom(gameObject);
		float scale = transform.localScale.x;
		CScaleTo scaleUP = CScaleTo.create(gameObject,gameObject,Vector2.one * mScaleUpRatio *scale,mAnimateDuration /2);
		CScaleTo scaleDown = CScaleTo.create(gameObject,gameObject,Vector2.one *scale,mAnimateDuration /2);
		CCallFunc callFun = CCallFunc.create(gameObject,new CCallFunc.CallBack (enableTheWeapon));
		CSequence.create(gameObject,new CAction[]{scaleUP,scaleDown,callFun}).runAction();
		
	}
}
