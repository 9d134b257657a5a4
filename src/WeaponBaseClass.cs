/*
 * Bullet, reload and magazine handling shared by the gun components. A subclass fills in its
 * timings and calls init, which sets the weapon camera's panning speed and starts the first timed
 * reload. reloadCompleted then refills both bullet counters from the current level data. A shot
 * goes through fireTheWeapon, or through fireTheWeaponAtReviveTym once the miss limit has been
 * hit, in which case ReloadGunAfterRevive runs the skipped empty-cartridge check later.
 */
using UnityEngine;

public class WeaponBaseClass : MonoBehaviour {
	
	protected int mBulletsRemainingInCatridge;
	protected float mPanningSpeedForTheCamera;
	protected float mReloadTimeForTheGun;
	protected bool mIsReloading;
	public string stotalNoOfBullent ; 
	public string sFiredBullet;
	private int _TotalFiredBullet;
	public int iBulletInMagazine;
	
	public int GunNo;
	/// <summary>
	/// Counts down alongside mBulletsRemainingInCatridge; when this one reaches 0, the reload or
	/// add-magazine step starts.
	/// </summary>
	protected int mNoOfBulletsInCatridge =1;
	
	public int BulletsRemainingInCatridge
	{
		get
		{
			return mBulletsRemainingInCatridge;
		}
	}
	
	protected string mReloadSoundName = string.Empty;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	protected void init()
	{
		WeaponsManager.Instance.mWeaponCamera.GetComponent<AccelerometerPanning>().mMovementSpeed = mPanningSpeedForTheCamera;
		reloadTheWeapon();
	}
	
	public void reloadTheWeapon()
	{
		mIsReloading = true;
		PlayAudioSounds.Instance.playSound(mReloadSoundName);
		// Mathf.Clamp keeps the delay at 0.1 s or more: a reload time of 0.05 becomes 0.1, while 2
		// stays 2.
		CCallFunc.createCallAfterDelay(new CCallFunc.CallBack(reloadCompleted),
		                               Mathf.Clamp(mReloadTimeForTheGun,0.1f,mReloadTimeForTheGun)).runAction();
	}
	
	public void AddMagazineInToTheWeapon()
	{
		
		mIsReloading = true;
		CCallFunc.createCallAfterDelay(new CCallFunc.CallBack(BuyMagazine),
		                               Mathf.Clamp(mReloadTimeForTheGun,0.1f,mReloadTimeForTheGun)).runAction();
	}
	
	private void reloadCompleted()
	{
		// Unity's overloaded equality makes this true once the component is destroyed, so a
		// delayed callback that fires after the weapon is removed does nothing.
		if(this==null)
			return;
		HudLayerItemsManager.mInstance.mChangeTheTextureOfBullet(10);
		mBulletsRemainingInCatridge = GunLevels._instances._currentNumberOfBullet;
		mNoOfBulletsInCatridge = GunLevels._instances._currentNumberOfBullet;
		
		// Passes -1 to the magazine setter for this gun, then reads the count back for the HUD.
		WeaponsManager.mInstance.SetNoOfMagazineSelectedGun(GunNo,-1);
		mIsReloading = false;
		HudLayerItemsManager.Instance.hideReloading();
		HudLayerItemsManager.Instance.NoOfMagazineRemaining = WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(GunNo);
		
	}
	
	private void BuyMagazine()
	{
		
		HudLayerItemsManager.mInstance.MagazinePurchageButton();
		mIsReloading = false;
		HudLayerItemsManager.Instance.hideReloading();
		
	}
	
	protected void enableTheWeapon()
	{
		
		mIsWeaponActive = true;
	}
	
	protected void disableTheWeapon()
	{
		
		mIsWeaponActive = false;
	}
	
	/// <summary>
	/// Cleared while the fire pulse runs; the subclasses' fireTheWeapon returns early while it is
	/// false.
	/// </summary>
	protected bool mIsWeaponActive = true;
	
	public DuckBaseClass GetHitedObj( RaycastHit Hit)
	{
		
		
		// Each bone sits at a different depth under the duck, so the number of parent hops
		// differs: six for the neck, two for a thigh, three for a calf and four for a foot. Any
		// other collider, the pelvis included, gives null.
		if(Hit.collider.name.Equals("Base HumanNeck"))
			return Hit.transform.parent.parent.parent.parent.parent.parent.GetComponent<DuckBaseClass>();
		else if(Hit.collider.name.Equals("Base HumanLThigh") || Hit.collider.name.Equals("Base HumanRThigh"))
			return Hit.transform.parent.parent.GetComponent<DuckBaseClass>();
		else if (Hit.collider.name.Equals("Base HumanLCalf") || Hit.collider.name.Equals("Base HumanRCalf"))
			return Hit.transform.parent.parent.parent.GetComponent<DuckBaseClass>();
		else if (Hit.collider.name.Equals("Base HumanLFoot") || Hit.collider.name.Equals("Base HumanRFoot"))
			return Hit.transform.parent.parent.parent.parent.GetComponent<DuckBaseClass>();
		else
			return null;
		
	}
	
	public virtual void fireTheWeapon()

	{
		animateTheWeapon ();
		mBulletsRemainingInCatridge--;
		mNoOfBulletsInCatridge--;
		HudLayerItemsManager.mInstance.mChangeTheTextureOfBullet (mBulletsRemainingInCatridge);
		// A magazine count of 0 asks the manager for the add-magazine button, and a positive count
		// starts the automatic reload; a negative count does neither.
		if(mNoOfBulletsInCatridge==0)
		{
			
			if(WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(GunNo)==0)
			{
				WeaponsManager.Instance.weaponNeedsAddMagazin ();
			}
			else if(WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(GunNo)>0)
			{
				
				AutoReload();
			}
			
		}
		
	}
	
	/// <summary>
	/// Spends the bullet just as fireTheWeapon does but skips the empty-cartridge check, which is
	/// left to ReloadGunAfterRevive.
	/// </summary>
	public virtual void fireTheWeaponAtReviveTym ()
	{
		
		animateTheWeapon ();
		mBulletsRemainingInCatridge--;
		mNoOfBulletsInCatridge--;
		HudLayerItemsManager.mInstance.mChangeTheTextureOfBullet (mBulletsRemainingInCatridge);

		}
	
	public virtual void ReloadGunAfterRevive()
	{
		
		if (mNoOfBulletsInCatridge == 0) {
			
			if (WeaponsManager.mInstance.GetNoOfMagazineSelectedGun (GunNo) == 0) {
				WeaponsManager.Instance.weaponNeedsAddMagazin ();
			} else if (WeaponsManager.mInstance.GetNoOfMagazineSelectedGun (GunNo) > 0) {
				
				AutoReload ();
			}
		}
	}
	
	protected virtual void animateTheWeapon()
	{
		
	}
	
	public void AutoReload()
	{
		PlayAudioSounds.Instance.playSound("Button");
		WeaponsManager.Instance.reloadCurrentWeapon();
		
	}
}
