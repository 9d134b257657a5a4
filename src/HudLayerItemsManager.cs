/*
 * Keeps the HUD's counters and pictures in step with the game. Each counter property stores its
 * value and writes it to its label at once, and the bullet strip and life sign swap textures by
 * indexing their arrays. Other scripts reach it through the static Instance, which is set in
 * Start, and the reload and magazine buttons and the reloading sign are shown or hidden with
 * SetActive.
 */
using UnityEngine;

/// <summary>
/// The HUD: the counters, the bullet strip, the life sign and the reload and magazine buttons.
/// </summary>
public class HudLayerItemsManager : MonoBehaviour
{
	public GUIText _DucksKilledText;
	public GUIText _BulletsRemainingText;
	public GUIText _CoinRemainingText;
	public GUIText _MagazineRemainingText;
	
	public Renderer _BulletStrip;
	public Texture2D[] _BulletTextures;
	public Renderer _LifeSign;
	public Texture2D[] _LifeTextures;
	
	public GameObject _ReloadButton;
	public GameObject _AddMagazineButton;
	public GameObject _ReloadingSign;
	
	public float FiringFrequncy;
	
	private int mNoOfDucksKilled;
	private int mNoOfBulletsRemaining;
	private int mNoOfCoinRemaining;
	private int mNoOfMagazineRemaining;
	
	public static HudLayerItemsManager mInstance;
	
	public static HudLayerItemsManager Instance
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
	}
	
	public int NoOfDucksKilled
	{
		get
		{
			return mNoOfDucksKilled;
		}
		set
		{
			mNoOfDucksKilled = value;
			// Setting NoOfDucksKilled to 3 also writes "3" to the label, which is what the status
			// line reads.
			_DucksKilledText.text = value.ToString();
		}
	}
	
	public int NoOfBulletsRemaining
	{
		get
		{
			return mNoOfBulletsRemaining;
		}
		set
		{
			mNoOfBulletsRemaining = value;
			_BulletsRemainingText.text = value.ToString();
		}
	}
	
	public int NoOfCoinRemaining
	{
		get
		{
			return mNoOfCoinRemaining;
		}
		set
		{
			mNoOfCoinRemaining = value;
			_CoinRemainingText.text = value.ToString();
		}
	}
	
	public int NoOfMagazineRemaining
	{
		get
		{
			return mNoOfMagazineRemaining;
		}
		set
		{
			mNoOfMagazineRemaining = value;
			_MagazineRemainingText.text = value.ToString();
		}
	}
	
	public void mChangeTheTextureOfBullet(int noOfBullet)
	{
		// noOfBullet must lie between 0 and the array length minus one, that is 0 to 10 with
		// eleven textures.
		_BulletStrip.material.mainTexture = _BulletTextures[noOfBullet];
	}
	
	public void mChangeTextureOfLife()
	{
		// Picks the picture by the current miss count: 0 misses shows picture 0, and six pictures
		// cover counts 0 to 5.
		_LifeSign.material.mainTexture = _LifeTextures[WeaponsManager.mInstance.NoOfBulletMised];
	}
	
	public void showReloadButton()
	{
		_ReloadButton.SetActive(true);
	}
	
	public void showAddMagazineButton()
	{
		_AddMagazineButton.SetActive(true);
	}
	
	public void showReloading()
	{
		_ReloadingSign.SetActive(true);
	}
	
	public void hideReloading()
	{
		_ReloadingSign.SetActive(false);
	}
	
	// Buys one magazine for the current gun with coins and reloads. With too few coins nothing is
	// bought and the button stays.
	public void MagazinePurchageButton()
	{
		int price = GunLevels._instances._CurrentMagazinePrice;
		// Having exactly the price is enough: 60 coins buy a 60-coin magazine.
		if(GameDataManager._instances.GetTotalCoins() < price)
			return;
		
		// SetTotalCoins receives the negative price, and the label is then read back from
		// GetTotalCoins rather than computed here.
		GameDataManager._instances.SetTotalCoins(-price);
		NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		// The magazine goes to the gun number the active rifle wrote into GunNoInWeaponsManager in
		// its Start; the button is hidden before the reload.
		WeaponsManager.mInstance.SetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager, 1);
		_AddMagazineButton.SetActive(false);
		WeaponsManager.mInstance.reloadCurrentWeapon();
	}
}
