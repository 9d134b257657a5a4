/*
 * Gun number 3: it loads its stats from the level data at start, then casts a ray on each fire
 * call from the weapon camera position along world forward. A hit on a named limb, neck or pelvis
 * collider goes to the weapons manager as a leg, head or body shot. Any other hit, or no hit at
 * all, is counted there as a miss. The base class then spends the bullet and runs the scale pulse,
 * which blocks further shots until it ends.
 */
using UnityEngine;

public class SavageRifle : WeaponBaseClass {
	
	private float mScaleUpRatio = 1.5f;
	private float mAnimateDuration = 0.1f;
	

		/// <summary>
		/// Best kill count for this gun, read and written through PlayerPrefs; it reads 0 until a
		/// value is set.
		/// </summary>
		public static int WeaponBestKill
	{
		get
		{
			return PlayerPrefs.GetInt("SavageRifle_BestKill");
		}
		set
		{
			PlayerPrefs.SetInt("SavageRifle_BestKill",value);
		}
	}



	// Use this for initialization
	void Start () {
		
		GunNo=3;
		WeaponsManager.mInstance.GunNoInWeaponsManager= GunNo;
		
		GunLevels._instances.CurrentLevelData(GunNo);
		
		mNoOfBulletsInCatridge = GunLevels._instances._currentNumberOfBullet;
		mReloadTimeForTheGun =GunLevels._instances._CurrentGunReloadingTime;
		// An even SniperCtr gives the full camera movement speed and an odd one divides it by 5,
		// so a speed of 10 becomes 2.
		if(PlayerPrefs.GetInt("SniperCtr")%2 ==0)
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement;
		else
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement /5;
		
		HudLayerItemsManager.mInstance.FiringFrequncy = GunLevels._instances._CurrenFireingFrequncy;
		
		mReloadSoundName = "Gun3Reload";
		
		// Seeds the fired-bullet and total keys only on the first run; setting the flag to 1 keeps
		// later starts from resetting them.
		if(PlayerPrefs.GetInt("InitializeGun3") ==0)
		{
			PlayerPrefs.SetInt("FiredBullet3",0);
			PlayerPrefs.SetInt("TotalNoOfBullentInGun3",GunLevels._instances._CurrentTotalNoOfMagazine);
			PlayerPrefs.SetInt("InitializeGun3",1);
		}
		stotalNoOfBullent = "TotalNoOfBullentInGun3";
		sFiredBullet = "FiredBullet3";
		
		GameDataManager._instances.SetNoOfMagazine_3(1);
		// This has to come after the fields above, because init applies the panning speed and
		// starts a reload timed by mReloadTimeForTheGun.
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
		// With an empty cartridge, or while the pulse is running, the call does nothing: no sound
		// plays and no miss is counted.
		if(mBulletsRemainingInCatridge ==0 || !mIsWeaponActive)
			return;
		
		Debug.Log("firetheweapon");
		PlayAudioSounds.Instance.playSound("Gun3Fire");
		RaycastHit Hit=new RaycastHit();
		Ray rayCast = new Ray(WeaponsManager.Instance.mWeaponCamera.transform.position, Vector3.forward);
		
		if(Physics.Raycast(rayCast , out Hit ,float.PositiveInfinity))
		{
			
			if(Hit.collider.name.Equals("Base HumanLThigh") || Hit.collider.name.Equals("Base HumanLCalf") || Hit.collider.name.Equals("Base HumanLFoot") || Hit.collider.name.Equals("Base HumanRThigh") ||Hit.collider.name.Equals("Base HumanRCalf") || Hit.collider.name.Equals("Base HumanRFoot") )
			{
				// GetHitedObj climbs from whichever limb bone was hit up to the duck.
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
		
		// A miss count of 1 means the miss limit was reached, so the bullet is spent without the
		// reload or add-magazine check.
		if(mBulletMisedCount==0)
		{base.fireTheWeapon();}
		else
		{
			base.fireTheWeaponAtReviveTym ();}
	}

	protected override void animateTheWeapon ()
	{
		base.animateTheWeapon ();
		
		// Firing stays blocked for the pulse: 0.05 s up to 1.5 times the current x scale, 0.05 s
		// back down, then the sequence's callback enables the weapon again.
		disableTheWeapon();
		CommonData.removeAllActionsFrom(gameObject);
		float scale = transform.localScale.x;
		Debug.Log("animate the animationd wf gun "+(mScaleUpRatio * 	scale));
		CScaleTo scaleUP = CScaleTo.create(gameObject,gameObject,Vector2.one * mScaleUpRatio *scale,mAnimateDuration /2);
		CScaleTo scaleDown = CScaleTo.create(gameObject,gameObject,Vector2.one *scale,mAnimateDuration /2);
		CCallFunc callFun = CCallFunc.create(gameObject,new CCallFunc.CallBack (enableTheWeapon));
		CSequence.create(gameObject,new CAction[]{scaleUP,scaleDown,callFun}).runAction();
	}
}
