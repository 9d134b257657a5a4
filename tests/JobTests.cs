/*
 * Checks each of the game's jobs by building the example's scene on the stub engine and reading
 * what it shows afterwards: HUD texts, the loaded rifle, deer positions, animation clips and saved
 * preferences. Most tests begin with Hunt, then let time pass through Program.Wait or single
 * Host.Frame calls. The tests aim by moving the weapon camera and firing, and they reach parts of
 * a deer through child indices. Parallel runs are switched off because the host's scene lists,
 * clock, input and preferences are static and shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each of the game's jobs, through the example's scene, then the rules they rest on.
/// </summary>
public class JobTests
{
	// A new run of the example's scene, on a saved-data file of the tests' own.
	static void Hunt(int weapon = 0, int sniper = 0)
	{
		Host.Reset();
		// Host.Reset leaves PlayerPrefs.path alone, so it is set here on every run; the temp file
		// keeps the tests away from the player's saved data, and DeleteAll drops whatever an
		// earlier test saved.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "DeerHuntTests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("WeaponToLoad", weapon);
		PlayerPrefs.SetFloat("AccelerationBarXaxis", 0.04f);
		PlayerPrefs.SetInt("SniperCtr", sniper);
		Program.Build();
		Program.Wait(2);
	}
	
	static HudLayerItemsManager Hud
	{
		get { return HudLayerItemsManager.Instance; }
	}
	
	/// <summary>
	/// The stub's GetComponentsInChildren searches the manager and only those children whose own
	/// active flag is set; the first WeaponBaseClass it finds is taken as the loaded gun.
	/// </summary>
	static WeaponBaseClass Rifle
	{
		get { return WeaponsManager.mInstance.gameObject.GetComponentInChildren<WeaponBaseClass>(); }
	}
	
	static Transform Aim
	{
		get { return WeaponsManager.mInstance.mWeaponCamera.transform; }
	}
	
	static void Fire(float x, float y)
	{
		Aim.position = new Vector3(x, y, -10);
		WeaponsManager.mInstance.fireCurrentWeapon();
	}
	
	static void Shoot(Transform part)
	{
		Fire(part.position.x, part.position.y);
	}
	
	static void Miss(int shots)
	{
		for(int shot = 0; shot < shots; shot++)
		{
			// (0, 30) serves as a point with no deer. The 0.2 s wait lets the next shot fire,
			// because a shot made straight after another is not counted (see the body-shot test).
			Fire(0, 30);
			Program.Wait(0.2f);
		}
	}
	
	static Transform Pelvis(NormalDuck deer)
	{
		// Parts are found by child index, so these paths depend on the order of children in the
		// deer's hierarchy.
		return deer.transform.GetChild(3);
	}
	
	static Transform Neck(NormalDuck deer)
	{
		return Pelvis(deer).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetChild(1);
	}
	
	static bool Plays(NormalDuck deer, string clip)
	{
		// The stub Animation keeps only the last clip passed to Play, so this tells which clip was
		// started most recently.
		return deer.GetComponent<Animation>().IsPlaying(clip);
	}
	
	[Fact]
	public void StartingAHuntLoadsLevelOneAndTheRifleAndSendsTheDeer()
	{
		Hunt();
		Assert.Equal("Level 1", LevelManager._instances._currentLevelName);
		Assert.IsType<WinchesterRifle>(Rifle);
		Assert.Equal("5", Hud._BulletsRemainingText.text);
		Assert.Equal("0", Hud._MagazineRemainingText.text);
		NormalDuck deer = Program.FieldDeer().Single();
		float x = deer.transform.position.x;
		Program.Wait(1);
		// Assert.Equal with a precision compares to two decimal places: the deer is expected to
		// cover 6 units in one second, in either direction.
		Assert.Equal(6, Math.Abs(deer.transform.position.x - x), 2);
		Program.Wait(5);
		Assert.Equal(2, Program.FieldDeer().Count);
		TwoLegDeer walker = new GameObject("Walker").AddComponent<TwoLegDeer>();
		// The walker starts at the origin and has two legs of 6 units each, 12 units in all, so it
		// is expected at x 12 after 2.1 s.
		walker.Walk(new Vector3(6, 0, 0), new Vector3(12, 0, 0));
		Program.Wait(2.1f);
		Assert.Equal(12, walker.transform.position.x, 1);
	}
	
	// A deer of the tests' own that walks more than one leg.
	class TwoLegDeer : DuckBaseClass
	{
		public void Walk(params Vector3[] points)
		{
			createDuckMovement(points);
		}
	}
	
	[Fact]
	public void TiltingPansTheWeaponCameraAtTheGunsSpeedWithinItsBounds()
	{
		Hunt();
		Input.acceleration = new Vector3(1, -0.5f, 0);
		Program.Wait(1);
		Assert.Equal("(10.0, 13.0, -10.0)", Aim.position.ToString());
		Program.Wait(3);
		Assert.Equal("(20.0, 6.0, -10.0)", Aim.position.ToString());
		Hunt(0, 1);
		Input.acceleration = new Vector3(-1, 0, 0);
		Program.Wait(1);
		Assert.Equal(-2, Aim.position.x, 3);
	}
	
	[Fact]
	public void ABodyShotWoundsAndASecondKillsForCoinsThenTheDeerFadesBackToThePool()
	{
		Hunt();
		NormalDuck deer = Program.FieldDeer()[0];
		Shoot(Pelvis(deer));
		Assert.Equal(1, deer.LiveBar);
		Assert.True(Plays(deer, "walk2"));
		// Fired straight after the first shot, this one takes no bullet and does no harm: life
		// stays at 1 and the cartridge holds 4 of its 5.
		Shoot(Pelvis(deer));
		Assert.Equal(1, deer.LiveBar);
		Assert.Equal(4, Rifle.BulletsRemainingInCatridge);
		Program.Wait(0.2f);
		Shoot(Pelvis(deer));
		Assert.True(deer.Die && Plays(deer, "die"));
		Assert.Equal("1", Hud._DucksKilledText.text);
		Assert.Equal("10", Hud._CoinRemainingText.text);
		Assert.Equal(3, Rifle.BulletsRemainingInCatridge);
		Program.Wait(3.5f);
		// The stub's Renderer.material gives this renderer its own copy, so the alpha read here
		// belongs to the pelvis alone.
		Assert.True(Pelvis(deer).renderer.material.color.a < 1);
		Program.Wait(2.5f);
		// Cast gives Assert.Contains a sequence of GameObject to search in the pool.
		Assert.Contains(deer.transform.parent.gameObject, DucksManager.mInstance.mArrNormalDucksPool.Cast<GameObject>());
		Assert.Equal(2, Program.FieldDeer().Count);
	}
	
	[Fact]
	public void AHeadshotKillsAtOnceALegShotWoundsAndADeadDeerIsNoTarget()
	{
		Hunt();
		NormalDuck deer = Program.FieldDeer()[0];
		Shoot(Pelvis(deer).GetChild(1).GetChild(0).GetChild(0));
		Assert.Equal(1, deer.LiveBar);
		Program.Wait(0.2f);
		Shoot(Neck(deer));
		Assert.True(deer.Die);
		Program.Wait(0.2f);
		// The dead deer's pelvis no longer counts as a hit, so this is the first miss, after the
		// leg and neck hits.
		Shoot(Pelvis(deer));
		Assert.Equal(1, WeaponsManager.mInstance.NoOfBulletMised);
	}
	
	[Fact]
	public void MissesChangeTheLifeSignAndTheLimitPausesSavesBestKillsAndRevives()
	{
		Hunt();
		// The rifle's best of 5 is set against this hunt's 2 kills: the game-over save is expected
		// to set the overall best to 2 and leave the rifle's best at 5.
		WinchesterRifle.WeaponBestKill = 5;
		Hud.NoOfDucksKilled = 2;
		Miss(3);
		Assert.Equal("Life 3", Hud._LifeSign.material.mainTexture.name);
		Miss(2);
		Assert.False(DucksManager.mInstance.enabled);
		Assert.Equal(2, GameDataManager._instances.GetBestKill());
		Assert.Equal(5, WinchesterRifle.WeaponBestKill);
		// The deer stand still through the pause. Two seconds after game over the round revives
		// with the misses and the life sign reset, and since five shots emptied the 5-bullet
		// cartridge, the add-magazine button shows.
		float x = Program.FieldDeer()[0].transform.position.x;
		Program.Wait(1.5f);
		Assert.Equal(x, Program.FieldDeer()[0].transform.position.x);
		Program.Wait(0.5f);
		Assert.Equal(0, WeaponsManager.mInstance.NoOfBulletMised);
		Assert.Equal("Life 0", Hud._LifeSign.material.mainTexture.name);
		Assert.True(DucksManager.mInstance.enabled);
		Assert.True(Hud._AddMagazineButton.activeSelf);
	}
	
	[Fact]
	public void AnEmptyCartridgeReloadsFromAMagazineElseTheButtonBuysOneWithCoins()
	{
		Hunt();
		// A high game-over limit keeps the misses from ending the round while the cartridge is
		// emptied.
		GamePlayScene.mInstance.GameOverLimit = 100;
		GameDataManager._instances.SetNoOfMagazine_1(1);
		Miss(5);
		Assert.True(Hud._ReloadingSign.activeSelf);
		Program.Wait(1);
		Assert.Equal(5, Rifle.BulletsRemainingInCatridge);
		Assert.Equal("0", Hud._MagazineRemainingText.text);
		Miss(5);
		Assert.True(Hud._AddMagazineButton.activeSelf);
		WeaponsManager.mInstance.AddMagazineCurrentWeapon();
		Program.Wait(1.1f);
		Assert.True(Hud._AddMagazineButton.activeSelf);
		// The purchase failed with no coins. With 70 coins it succeeds and leaves 20, so the
		// magazine costs 50 here; it is loaded at once, which leaves none in store.
		GameDataManager._instances.SetTotalCoins(70);
		WeaponsManager.mInstance.AddMagazineCurrentWeapon();
		Program.Wait(2.2f);
		Assert.False(Hud._AddMagazineButton.activeSelf);
		Assert.Equal("20", Hud._CoinRemainingText.text);
		Assert.Equal(5, Rifle.BulletsRemainingInCatridge);
		Assert.Equal(0, GameDataManager._instances.GetNoOfMagazine_1());
	}
	
	[Fact]
	public void ReachingTheKillLimitWithEveryDeerBackLoadsTheNextLevelThenTheLastRepeats()
	{
		Hunt();
		// A limit of one kill makes the neck shot enough, but the level is expected to change only
		// once every deer is back, which happens between 18 and 21 seconds later.
		LevelManager._instances._currentLevelUpLimit = 1;
		Shoot(Neck(Program.FieldDeer()[0]));
		Program.Wait(18);
		Assert.Equal("Level 1", LevelManager._instances._currentLevelName);
		Program.Wait(3);
		Assert.Equal("Level 2", LevelManager._instances._currentLevelName);
		Assert.Single(Program.FieldDeer());
		GamePlayScene.mInstance.LoadNextLevel();
		Assert.Equal("Level 2", LevelManager._instances._currentLevelName);
	}
	
	[Fact]
	public void ZoomFollowsTheGunsZoomTypeAndResets()
	{
		Hunt();
		Camera view = WeaponsManager.mInstance.mPlaySceanCamera;
		// Zoom type 3 is expected to step the orthographic size through 10, 8 and 6, then restart
		// from 12 on the fourth click; type 2 gives 10 on the third click, and after ReSetCamera,
		// type 1 gives 12.
		GunLevels._instances.CurrentLevelData(3);
		float[] sizes = new float[5];
		for(int click = 1; click <= 5; click++)
		{
			WeaponsManager.mInstance.ZoomIn(click);
			sizes[click - 1] = view.orthographicSize;
		}
		Assert.Equal(new float[] { 10, 8, 6, 12, 10 }, sizes);
		GunLevels._instances.CurrentLevelData(2);
		WeaponsManager.mInstance.ZoomIn(3);
		Assert.Equal(10, view.orthographicSize);
		WeaponsManager.mInstance.ReSetCamera();
		GunLevels._instances.CurrentLevelData(1);
		WeaponsManager.mInstance.ZoomIn(3);
		Assert.Equal(12, view.orthographicSize);
	}
	
	[Fact]
	public void PausedDeerStandResumedDeerWalkOnAndRunAllDeerStopsTheManager()
	{
		Hunt();
		NormalDuck deer = Program.FieldDeer()[0];
		DucksManager.mInstance.pauseAllDuckMovements();
		float x = deer.transform.position.x;
		Program.Wait(1);
		Assert.Equal(x, deer.transform.position.x);
		Assert.True(Plays(deer, "idle"));
		DucksManager.mInstance.resumeAllDuckMovements();
		Program.Wait(1);
		Assert.Equal(6, Math.Abs(deer.transform.position.x - x), 2);
		WeaponsManager.mInstance.RunAllDeer();
		x = deer.transform.position.x;
		Program.Wait(1);
		Assert.False(WeaponsManager.mInstance.enabled);
		Assert.True(Plays(deer, "walk1"));
		Assert.Equal(x, deer.transform.position.x);
	}
	
	[Fact]
	public void CoinsMagazinesBestKillsAndTheAccelerationBarLastToTheNextRun()
	{
		Hunt();
		GameDataManager data = GameDataManager._instances;
		data.SetTotalCoins(120);
		data.SetNoOfMagazine_2(3);
		data.SetBestKill(7);
		data.SetAccelerationBar(0.5f);
		SavageRifle.WeaponBestKill = 4;
		// Host.Reset drops the cached preferences, so the new scene reads back the file that each
		// Set wrote; the data manager must be fetched again from the rebuilt scene.
		Host.Reset();
		Program.Build();
		Program.Wait(0.1f);
		data = GameDataManager._instances;
		Assert.Equal("120", Hud._CoinRemainingText.text);
		Assert.Equal(new float[] { 3, 7, 0.5f, 4 }, new float[] { data.GetNoOfMagazine_2(), data.GetBestKill(), data.GetccelerationBar(), SavageRifle.WeaponBestKill });
	}
	
	[Fact]
	public void OnlyAPaidReportCreditsCoinsOrDisablesTheRemoveAdsButton()
	{
		Hunt();
		GameDataManager data = GameDataManager._instances;
		GUIText coins = new GameObject("Coins").AddComponent<GUIText>(), ads = new GameObject("Ads").AddComponent<GUIText>();
		GUIItemButton button = new GameObject("Remove Ads").AddComponent<GUIItemButton>();
		button.gameObject.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Diffuse"));
		data.SetTextReferance(coins, ads);
		data.SetAddRemoveBtn(button);
		// A report whose last argument is "false" is expected to credit nothing and leave the ads
		// on. With "true", consumable "2" gives 2500 coins and non-consumable "1" disables the
		// button.
		data.InAppPurchase(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", "false");
		data.InAppPurchase(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", "false");
		Assert.Equal(0, data.GetTotalCoins() + data.GetAddsBool());
		Assert.False(button.mIsDisabled);
		data.InAppPurchase(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", "true");
		Assert.Equal("2500", coins.text);
		data.InAppPurchase(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", "true");
		Assert.True(button.mIsDisabled);
	}
	
	[Fact]
	public void PriceTablesReadGunPricesByGunNumberAndMagazinePricesByEntry()
	{
		Hunt();
		Assert.Equal(500, GunLevels._instances.GunPricTable(2));
		Assert.Equal(60, GunLevels._instances.MagazinePricTable(1));
	}
	
	[Fact]
	public void TheFollowerStaysTenUnitsAboveItsParent()
	{
		// There is no Hunt here: the scene holds only the parent and the bar, so one 0.1 s frame
		// runs the bar's Start and then its Update.
		Host.Reset();
		GameObject parent = new GameObject("Deer");
		ProgressBarMoving bar = new GameObject("Life Bar").AddComponent<ProgressBarMoving>();
		bar._parrentObject = parent.transform;
		parent.transform.position = new Vector3(3, 4, 5);
		Host.Frame(0.1f);
		Assert.Equal("(3.0, 14.0, 5.0)", bar.transform.position.ToString());
	}
	
	[Fact]
	public void DeerColourFollowsTheGun()
	{
		// Weapon index 2 loads gun number 3, since GunNo is the index plus one, and that gun is
		// expected to give grey deer; gun number 2 gives brown.
		Hunt(2);
		DucksManager.mInstance.DeerTextureControl();
		Assert.Equal("Grey Deer", DucksManager.mInstance.transform.GetChild(0).renderer.material.name);
		WeaponsManager.mInstance.GunNoInWeaponsManager = 2;
		DucksManager.mInstance.DeerTextureControl();
		Assert.Equal("Brown Deer", DucksManager.mInstance.transform.GetChild(0).renderer.material.name);
	}
	
	[Fact]
	public void ADeerOutsideTheViewHasAMarkerAtTheViewsEdge()
	{
		Hunt();
		NormalDuck deer = Program.FieldDeer()[0];
		GameObject marker = OnScreenObjectTracker.Instance.mMarkers[deer.gameObject];
		Assert.True(marker.activeSelf);
		// The marker sits at the side edge of the view: half the width of a view of orthographic
		// size 12 at 1280 by 720 is 12 × 1280 / 720 ≈ 21.33, signed by the deer's side.
		Assert.Equal(Math.Sign(deer.transform.position.x) * 12 * 1280 / 720f, marker.transform.position.x, 3);
		Assert.Equal(deer.transform.position.y, marker.transform.position.y);
		Aim.position = deer.transform.position;
		Program.Wait(0.1f);
		Assert.False(marker.activeSelf);
		// Destroy only queues the marker; after the next frame it is removed and compares equal to
		// null.
		OnScreenObjectTracker.Instance.removeTrackerFor(deer.gameObject);
		Program.Wait(0.1f);
		Assert.True(marker == null);
	}
	
	[Fact]
	public void EachRifleIsItsOwnGunWithItsMagazinesSoundsAndBestKill()
	{
		string[] rifles = { "WinchesterRifle", "MauserRifle", "SavageRifle", "ModernRifle" };
		int[] bullets = { 5, 6, 8, 10 };
		// The stub AudioSource prints each clip's name to Console.Out, so the output is captured
		// to check for the Gun<n>Fire and Gun<n>Reload clips.
		StringWriter sounds = new StringWriter();
		TextWriter output = Console.Out;
		Console.SetOut(sounds);
		for(int weapon = 0; weapon < 4; weapon++)
		{
			Hunt(weapon);
			Assert.Equal(rifles[weapon], Rifle.GetType().Name);
			Assert.Equal(weapon + 1, Rifle.GunNo);
			Assert.Equal(bullets[weapon], Rifle.BulletsRemainingInCatridge);
			// With one magazine for this gun, the neck kill and the bullets-minus-one misses empty
			// the cartridge, the two-second wait reloads it from that magazine, and no magazines
			// are left in store.
			WeaponsManager.mInstance.SetNoOfMagazineSelectedGun(weapon + 1, 1);
			GamePlayScene.mInstance.GameOverLimit = 100;
			Shoot(Neck(Program.FieldDeer()[0]));
			Assert.True(Program.FieldDeer()[0].Die);
			Program.Wait(0.2f);
			Miss(bullets[weapon] - 1);
			Program.Wait(2);
			Assert.Equal(bullets[weapon], Rifle.BulletsRemainingInCatridge);
			Assert.Equal(0, GameDataManager._instances.GetNoOfMagazine_1() + GameDataManager._instances.GetNoOfMagazine_2()
			             + GameDataManager._instances.GetNoOfMagazine_3() + GameDataManager._instances.GetNoOfMagazine_4());
			Assert.Contains("Gun" + (weapon + 1) + "Fire", sounds.ToString());
			Assert.Contains("Gun" + (weapon + 1) + "Reload", sounds.ToString());
			Hud.NoOfDucksKilled = weapon + 1;
			WeaponsManager.mInstance.setCurrentWeaponBestKill();
			Assert.Equal(weapon + 1, PlayerPrefs.GetInt(rifles[weapon] + "_BestKill"));
		}
		Console.SetOut(output);
	}
	
	[Fact]
	public void ASequenceRunsItsActionsInOrderAndPausesWithItsHolder()
	{
		Host.Reset();
		GameObject holder = new GameObject("Holder"), target = new GameObject("Target");
		string calls = "";
		CSequence sequence = CSequence.create(holder, CCallFunc.create(holder, delegate { calls += "a"; }),
			CMoveTo.create(holder, target, new Vector3(3, 0, 0), 1), CCallFunc.create(holder, delegate { calls += "b"; }));
		Host.Frame(0.5f);
		Assert.Equal("", calls);
		// After runAction, one half-second frame runs the first call and half of the one-second
		// move to x 3, which puts the target at 1.5.
		sequence.runAction();
		Host.Frame(0.5f);
		Assert.Equal("a", calls);
		Assert.Equal(1.5f, target.transform.position.x, 3);
		// While the holder is inactive a frame moves nothing. Once it is active again, the next
		// half second finishes the move and runs the last call, and the finished actions are gone
		// from the holder.
		holder.SetActive(false);
		Host.Frame(0.5f);
		Assert.Equal(1.5f, target.transform.position.x, 3);
		holder.SetActive(true);
		Host.Frame(0.5f);
		Assert.Equal("ab", calls);
		Assert.Equal(3, target.transform.position.x, 3);
		Assert.Empty(holder.GetComponents<CAction>());
	}
}
