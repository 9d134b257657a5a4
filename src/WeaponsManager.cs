/*
 * Holds the single active weapon instance and links it with the HUD and the stored game data. Once
 * the first frame ends, it spawns the prefab chosen by the WeaponToLoad preference. Weapon code
 * reaches it through the static instance to report hits, misses and reload needs. Hits lower a
 * duck's life bar, while misses count up to the scene's game-over limit and then start a revive.
 * It also steps the play camera zoom, copies the bullet count to the HUD every frame and maps gun
 * numbers 1 to 4 onto per-gun magazine storage.
 */
using UnityEngine;
using System.Collections;

public class WeaponsManager : MonoBehaviour {
	
	public Camera mWeaponCamera;
	public Camera mPlaySceanCamera;
	
	/// <summary>
	/// These values index mArrWeaponsPrefabs and are one less than the GunNo each weapon sets; for
	/// example, SavageRifle is 2 here and gun 3 in its own code.
	/// </summary>
	public enum WeaponTypes{
		WinchesterRifle = 0,
		MauserRifle = 1,
		SavageRifle = 2,
		ModernRifle = 3,
	}
	
	public int GunNoInWeaponsManager;
	public int NoOfBulletMised;
	
	Vector3 v3BulletHitPoint;
	
	protected WeaponTypes mCurrentWeaponType;
	public GameObject[] mArrWeaponsPrefabs;
	
	public static WeaponsManager mInstance = null;
	
	// Use this for initialization
	void Start () {
		mInstance = this;
		StartCoroutine(Init());
	}
	
	IEnumerator Init()
	{
		// By the end of the frame, objects present from the start have run Start, so the new
		// weapon's Start finds the HUD and level data set up.
		yield return new WaitForEndOfFrame();
		int weaponToLoad = PlayerPrefs.GetInt("WeaponToLoad");
		mCurrentWeaponType = (WeaponTypes)weaponToLoad;
		createWeapon (mCurrentWeaponType);
	}
	
	public static WeaponsManager Instance
	{
		get
		{
			return mInstance;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (HudLayerItemsManager.Instance != null && mCurrentWeapon != null)
			HudLayerItemsManager.Instance.NoOfBulletsRemaining = mCurrentWeapon.GetComponent<WeaponBaseClass>().BulletsRemainingInCatridge;
	}
	
	public Vector3 BullectHitPoint
	{
		get
		{
			return v3BulletHitPoint;
		}
	}
	
	
	public void createWeapon( WeaponTypes weaponOfType)
	{
		
		removeWeapon();
		// The enum value selects the prefab slot, so the array order has to follow WeaponTypes.
		mCurrentWeapon = GameObject.Instantiate(mArrWeaponsPrefabs[(int)weaponOfType])as GameObject;
			
		
		mCurrentWeapon.name = weaponOfType.ToString();
		mCurrentWeapon.transform.parent = transform;
	}
	
	
	public void removeWeapon()
	{
		if(mCurrentWeapon != null)
		{
			GameObject.DestroyObject(mCurrentWeapon);
			mCurrentWeapon = null;
		}
	}
	
	public void ZoomIn(int ClickCount)
	{
		// The zoom type is the number of steps in the cycle, and the click count wraps around it.
		// With type 4 and click 6, 6 % 4 = 2 gives size 8; with type 2 and click 3, the size is
		// 10. Type 1 always sets 12, and any other type leaves the size unchanged.
		switch(GunLevels._instances._iCurrentZoomType)
		{
		case 1:
			mPlaySceanCamera.orthographicSize = 12;
			break;
		case 2 :

			if(ClickCount % 2 == 1)
			{
				mPlaySceanCamera.orthographicSize = 10;
				
			}
			if(ClickCount % 2 == 0  )
			{
				mPlaySceanCamera.orthographicSize = 12;
			}
			break;
		case 4 :
			if(ClickCount % 4 == 1)
			{
				mPlaySceanCamera.orthographicSize = 10;
				
			}
			if(ClickCount % 4 == 2  )
			{
				mPlaySceanCamera.orthographicSize = 8;
			}
			if(ClickCount % 4 == 3  )
			{
				mPlaySceanCamera.orthographicSize = 6;
				
			}
			if(ClickCount % 4 == 0 )
			{
				mPlaySceanCamera.orthographicSize = 12;
			}
			break;

		}
		
	}
	
	public void fireCurrentWeapon()
	{
		mCurrentWeapon.GetComponent<WeaponBaseClass>().fireTheWeapon();
		
	}
	public void ReloadCurrentWeaponAfterRevive()
	{
		mCurrentWeapon.GetComponent<WeaponBaseClass>().ReloadGunAfterRevive();
	}
		
	public void weaponFired(geDeerHitType pHitType , Vector3 pHitPoint,DuckBaseClass pDuckbaseClass)
	{
		
		if(pDuckbaseClass != null)
		{	
			v3BulletHitPoint = pHitPoint;
			// The life bar is lowered before the duck is told about the hit, so bulletHitTheDuck
			// sees the new value.
			mChangeLifeBar(pHitType, pDuckbaseClass);
			pDuckbaseClass.bulletHitTheDuck();
			
		}
		else
		{
			Debug.Log("Duck Reference is missing");
		}
		
	}
	
	public int getCurrentWeaponBestKill()
	{
		int bestKill = 0;
		switch (mCurrentWeaponType) {
		
		case WeaponTypes.WinchesterRifle:
			bestKill= WinchesterRifle.WeaponBestKill;
			break;
			
		case WeaponTypes.SavageRifle:
			
			bestKill=SavageRifle.WeaponBestKill;
			break;
			
		case WeaponTypes.MauserRifle:
			bestKill=MauserRifle.WeaponBestKill;
			break;
			
		case WeaponTypes.ModernRifle:
			bestKill=ModernRifle.WeaponBestKill;
			break;
			
		}
		return bestKill;
	}
	public void setCurrentWeaponBestKill()
	{
		// Stores the current kill count without comparing it to the saved best.
		int noOfKill = HudLayerItemsManager.Instance.NoOfDucksKilled;
		switch (mCurrentWeaponType) {
			
		case WeaponTypes.WinchesterRifle:
			WinchesterRifle.WeaponBestKill= noOfKill;
			break;
			
		case WeaponTypes.SavageRifle:
			
			SavageRifle.WeaponBestKill=noOfKill;
			break;
		case WeaponTypes.MauserRifle:
			MauserRifle.WeaponBestKill=noOfKill;
			break;
			
		case WeaponTypes.ModernRifle:
			ModernRifle.WeaponBestKill=noOfKill;
			break;
			
			
		}
		
	}
	
	private void mChangeLifeBar(geDeerHitType pHitType ,DuckBaseClass pDuckbaseClass)
	{
		
		if(pHitType == geDeerHitType.HeadShot)
	{
			pDuckbaseClass.LiveBar=0;
		}
		else
		{
			// Any hit other than a head shot takes one point.
			pDuckbaseClass.LiveBar -- ;
		}	
	}
	
	public int BulletMisedTheDuck()
	{
		
		
		NoOfBulletMised++;
		
		 	// Only misses one to five update the HUD life texture.
		 	if(NoOfBulletMised == 1 || NoOfBulletMised == 2 || NoOfBulletMised == 3 || NoOfBulletMised == 4
					|| NoOfBulletMised == 5){
			
			HudLayerItemsManager.mInstance.mChangeTextureOfLife();
				}
		
		// Returns 1 once the miss count reaches the scene limit and a revive has started,
		// otherwise 0; the weapon uses this to choose its firing path.
		if(NoOfBulletMised >= GamePlayScene.mInstance.GameOverLimit)
		{
			BulletMisedGameOver();
			return 1;
		}
		
			return 0;
	}
	public void BulletMisedGameOver()
	{
		GamePlayScene.Instance.Revive();
	}
	public void RunAllDeer()
	{
		DuckBaseClass [] allDucks = GetComponentsInChildren<DuckBaseClass>();
		for(int count = 0; count< allDucks.Length;count++)
			allDucks[count].MakeRunDeer();
		
		// Disabling this component stops Update from copying the bullet count to the HUD.
		enabled = false;
	}
	
	#region Guns
		public void weaponNeedsReload()
	{
		HudLayerItemsManager.Instance.showReloadButton();
	}
	
	public void weaponNeedsAddMagazin()
	{
		HudLayerItemsManager.Instance.showAddMagazineButton();
	}
	
	public void reloadCurrentWeapon()
	{
		HudLayerItemsManager.Instance.showReloading();
		mCurrentWeapon.GetComponent<WeaponBaseClass>().reloadTheWeapon();
		
		
	}
	
	public void AddMagazineCurrentWeapon()
	{
		mCurrentWeapon.GetComponent<WeaponBaseClass>().AddMagazineInToTheWeapon();
	}
	#endregion
	/// <summary>
	/// Null until Init creates the first weapon, and null again after removeWeapon.
	/// </summary>
	GameObject mCurrentWeapon;
	
	
	
	
	#region Zoom Reseting
	public void ReSetCamera()
	{
		mPlaySceanCamera.orthographicSize = 12f;
	}
	#endregion
	/// <summary>
	/// Because this is a field, a gun number outside 1 to 4 returns the last count read, or 0 if
	/// none has been read yet.
	/// </summary>
	int x;
	public int GetNoOfMagazineSelectedGun(int a)
	{
		switch(a)
		{
		case 1:
			x=GameDataManager._instances.GetNoOfMagazine_1();
			break;
		case 2:
			x= GameDataManager._instances.GetNoOfMagazine_2();
			
			break;
		case 3:
			x=GameDataManager._instances.GetNoOfMagazine_3();
			break;
		case 4:
			x=GameDataManager._instances.GetNoOfMagazine_4();
			break;
		}
		return x;
	}
	
	public void SetNoOfMagazineSelectedGun(int a,int no)
	{
		// Gun numbers outside 1 to 4 are ignored.
		switch(a)
		{
		case 1:
			GameDataManager._instances.SetNoOfMagazine_1(no);
			break;
		case 2:
			GameDataManager._instances.SetNoOfMagazine_2(no);
			
			break;
		case 3:
			GameDataManager._instances.SetNoOfMagazine_3(no);
			break;
		case 4:
			GameDataManager._instances.SetNoOfMagazine_4(no);
			break;
		}
	}
}
