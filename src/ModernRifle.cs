/*
 * Sets up the fourth rifle from gun 4's entry in GunLevels and keeps its bullet state under gun-4
 * PlayerPrefs keys. To fire, it casts a ray from the weapon camera along +z and turns the bone it
 * strikes into a leg, head or body shot for WeaponsManager. Empty space, or a collider with any
 * other name, counts as a miss. animateTheWeapon plays a short scale pulse, keeping the rifle
 * disabled until enableTheWeapon runs at the end of the sequence.
 */
using UnityEngine;

/// <summary>
/// Rifle set up as gun number 4, reading gun 4's entry in GunLevels.
/// </summary>
public class ModernRifle  : WeaponBaseClass {
	
	
	private float mScaleUpRatio = 1.5f;
	private float mAnimateDuration = 0.1f;
	
	public static int WeaponBestKill
	{
		get
		{
			return PlayerPrefs.GetInt("ModernRifle_BestKill");
		}
		set
		{
			PlayerPrefs.SetInt("ModernRifle_BestKill",value);
		}
	}
	
	
	// Use this for initialization
	void Start () {

		// The gun number is published to WeaponsManager, and gun 4's data is loaded into GunLevels
		// before its current fields are read below.
		GunNo=4;
		WeaponsManager.mInstance.GunNoInWeaponsManager= GunNo;
		
		GunLevels._instances.CurrentLevelData(GunNo);
		
		mNoOfBulletsInCatridge = GunLevels._instances._currentNumberOfBullet;
		mReloadTimeForTheGun =GunLevels._instances._CurrentGunReloadingTime;
		
		// An odd SniperCtr divides panning speed by 5, so 10 becomes 2; an even or unset value
		// leaves it whole.
		if(PlayerPrefs.GetInt("SniperCtr")%2 ==0)
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement;
		else
			mPanningSpeedForTheCamera = GunLevels._instances._currentGunMovement /5f;
		
		mReloadSoundName = "Gun4Reload";
		
		HudLayerItemsManager.mInstance.FiringFrequncy = GunLevels._instances._CurrenFireingFrequncy;
		
		// Runs only while InitializeGun4 is 0 or unset: it zeroes fired bullets, seeds the total
		// with the magazine count, then sets the flag so saved values survive later starts.
		if(PlayerPrefs.GetInt("InitializeGun4") ==0)
		{
			PlayerPrefs.SetInt("FiredBullet4",0);
			PlayerPrefs.SetInt("TotalNoOfBullentInGun4",GunLevels._instances._CurrentTotalNoOfMagazine);
			PlayerPrefs.SetInt("InitializeGun4",1);
		}
		// These names are the same keys seeded above.
		stotalNoOfBullent = "TotalNoOfBullentInGun4";
		sFiredBullet = "FiredBullet4";
		
		GameDataManager._instances.SetNoOfMagazine_4(1);
		init();
		
	}
	

	void Update () {
	
	}
	
	public override void ReloadGunAfterRevive ()
	{
		base.ReloadGunAfterRevive ();
	}
	
	public override void fireTheWeapon ()
	{
	
		int mBulletMisedCount=0;
		
		// Nothing happens, neither sound nor ray nor miss, with an empty cartridge or an inactive
		// weapon.
		if(mBulletsRemainingInCatridge ==0 || !mIsWeaponActive){
			return ;
		}
			
		
		PlayAudioSounds.Instance.playSound("Gun4Fire");
		RaycastHit Hit=new RaycastHit();
		Ray rayCast = new Ray(WeaponsManager.Instance.mWeaponCamera.transform.position, Vector3.forward);
		
		if(Physics.Raycast(rayCast , out Hit ,float.PositiveInfinity))
		{
			
			// Six exact leg bone names; a collider with any name not matched here or below is
			// treated as a miss.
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
				// The pelvis's parent goes straight to WeaponsManager as the duck, while deeper
				// leg and neck colliders are resolved through GetHitedObj.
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
		
		// Hits keep the count at 0 and fire normally; a miss fires through
		// fireTheWeaponAtReviveTym unless the returned count is 0.
		if(mBulletMisedCount==0)
		{base.fireTheWeapon();}
		else
		{
			base.fireTheWeaponAtReviveTym ();}
		
	}
	
	
	
	protected override void animateTheWeapon ()
	{
		base.animateTheWeapon ();
		
		disableTheWeapon();
		// Removing earlier actions first keeps one scale sequence on the rifle at a time.
		CommonData.removeAllActionsFrom(gameObject);
		float scale = transform.localScale.x;
		// Example: scale 1 becomes 1.5 over 0.05 s, goes back to 1 over 0.05 s, and then the
		// weapon is enabled again.
		CScaleTo scaleUP = CScaleTo.create(gameObject,gameObject,Vector2.one * mScaleUpRatio *scale,mAnimateDuration /2);
		CScaleTo scaleDown = CScaleTo.create(gameObject,gameObject,Vector2.one *scale,mAnimateDuration /2);
		CCallFunc callFun = CCallFunc.create(gameObject,new CCallFunc.CallBack (enableTheWeapon));
		CSequence.create(gameObject,new CAction[]{scaleUP,scaleDown,callFun}).runAction();
		
	}
}
