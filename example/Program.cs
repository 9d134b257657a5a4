/*
 * Builds the game's scene in code, then reads commands from standard input line by line, runs each
 * one against the managers' static instances, and prints a status line after it. Build must run
 * first: it creates every manager, camera, HUD item and template and sets their public fields,
 * while several components set their static instances only in their own Start. For that reason,
 * commands that reach those instances are skipped until Time.time moves off zero. Wait advances
 * the host in fixed 1/30 s frames, and Show reads the HUD labels, cameras and deer back into one
 * line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the scene that Unity would load, then runs the frames, the
/// accelerometer and the HUD's buttons from typed commands. The art is blank placeholders.
/// </summary>
public class Program
{
	/// <summary>
	/// Printed for any line Run does not recognise or that fails to parse; the command word and
	/// word count must match one of Run's cases exactly.
	/// </summary>
	public const string Usage = "usage: pref NAME VALUE | tilt X Y | wait SECONDS | fire | zoom N | addmag | pause | resume";
	
	/// <summary>
	/// With a parent, x and y are local to it; without one, the new object sits at those world
	/// coordinates with z at 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		GameObject item = new GameObject(name);
		if(parent != null)
			item.transform.parent = parent.transform;
		item.transform.localPosition = new Vector3(x, y, 0);
		return item;
	}
	
	/// <summary>
	/// Every template handed to a manager below (rifles, deer, markers, life bars, blood) is made
	/// here, so these are the only objects flagged isPrefab.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject item = new GameObject(name);
		item.isPrefab = true;
		return item;
	}
	
	/// <summary>
	/// Names run from 0, so Art("Life", 6) gives "Life 0" to "Life 5"; the HUD indexes these arrays
	/// by a count, so each length bounds the counts it can show.
	/// </summary>
	static Texture2D[] Art(string name, int count)
	{
		Texture2D[] pictures = new Texture2D[count];
		for(int t = 0; t < count; t++)
			pictures[t] = new Texture2D(1, 1) { name = name + " " + t };
		return pictures;
	}
	
	/// <summary>
	/// Each label starts at "0", matching the HUD's private counters before any setter writes them.
	/// </summary>
	static GUIText Label(GameObject hud, string name)
	{
		GUIText label = Make(name, hud, 0, 0).AddComponent<GUIText>();
		label.text = "0";
		return label;
	}
	
	static Renderer Picture(GameObject parent, string name, Material material)
	{
		Renderer picture = Make(name, parent, 0, 0).AddComponent<Renderer>();
		picture.sharedMaterial = material;
		return picture;
	}
	
	/// <summary>
	/// Buttons and signs start hidden; the HUD shows them with SetActive(true), and Show lists them
	/// only while they are active.
	/// </summary>
	static GameObject Button(GameObject hud, string name)
	{
		GameObject button = Make(name, hud, 0, 0);
		button.SetActive(false);
		return button;
	}
	
	/// <summary>
	/// Each box is width by height by 2 deep; the rifles compare the name of the collider they hit
	/// against these bone names to choose a leg, head or body shot.
	/// </summary>
	static GameObject Bone(string name, GameObject parent, float x, float y, float width, float height)
	{
		GameObject bone = Make(name, parent, x, y);
		bone.AddComponent<Collider>().size = new Vector3(width, height, 2);
		return bone;
	}
	
	/// <summary>
	/// The type parameter picks the rifle script; Mauser and Modern set GunNo 2 and 4 in Start,
	/// which matches their places in the array Build makes.
	/// </summary>
	static GameObject Rifle<T>(string name) where T : WeaponBaseClass, new()
	{
		GameObject rifle = Prefab(name);
		rifle.AddComponent<T>();
		return rifle;
	}
	
	/// <summary>
	/// Each level has one creation point at 0 with the given speed, an empty target array and
	/// animation speed 1.
	/// </summary>
	static Level NewLevel(string name, float speed, int noOfDeer, int levelUpLimit, int cost, Level.eDeerAnymation animation)
	{
		return new Level { _levelName = name, _target = new GameObject[0], _targetCreationPoint = new float[] { 0 }, _targetSpeed = new float[] { speed },
			_NumberofDuck = noOfDeer, _levelUpLimit = levelUpLimit, _DuckCost = cost, _AnimationSpeed = 1, _currenDeerAnymation = animation };
	}
	
	/// <summary>
	/// Every gun gets TotalNoOfMagazine 3 and FireingFrequncy 1; the other values come from the
	/// arguments.
	/// </summary>
	static GunLevelManager NewGun(string name, int bullets, float reloadTime, int magazinePrice, int gunPrice, GunLevelManager.eZoomType zoom)
	{
		return new GunLevelManager { _GunName = name, NumberOfBullet = bullets, GunReloadingTime = reloadTime, FireingFrequncy = 1, TotalNoOfMagazine = 3,
			MagazinePrice = magazinePrice, GunPrice = gunPrice, _currenZoomType = zoom };
	}
	
	// The bones that DuckBaseClass.SetCollider and WeaponBaseClass.GetHitedObj walk: the pelvis is
	// child 3 of the object with NormalDuck, the neck five levels below it.
	static GameObject Deer(int number, Shader before, Shader after, GameObject[] parts, Material zombie, Texture2D[] skins)
	{
		GameObject deer = Prefab("Deer " + number);
		GameObject body = Make("Deer Body", deer, 0, 0);
		NormalDuck duck = body.AddComponent<NormalDuck>();
		body.AddComponent<Animation>();
		// Children are indexed in creation order, so Name Plate, Mesh and Shadow take indices 0 to
		// 2 ahead of the pelvis.
		Make("Name Plate", body, 0, 10).AddComponent<ProgressBarMoving>()._parrentObject = body.transform;
		duck.mDuckRenderer = Make("Mesh", body, 0, 0).AddComponent<SkinnedMeshRenderer>();
		Make("Shadow", body, 0, -4);
		// The pelvis's parent is the body carrying NormalDuck, and body shots look up the duck
		// through Hit.transform.parent.
		GameObject pelvis = Bone("Base HumanPelvis", body, 0, 0, 4, 2);
		pelvis.AddComponent<Renderer>().sharedMaterial = new Material(before) { mainTexture = skins[number] };
		// Each leg is thigh, calf and foot, one unit apart and 1.2 to either side; a hit on any of
		// these six names counts as a leg shot.
		foreach(string side in new string[] { "L", "R" })
		{
			GameObject thigh = Bone("Base Human" + side + "Thigh", pelvis, side == "L" ? -1.2f : 1.2f, -1.5f, 0.9f, 0.9f);
			Bone("Base Human" + side + "Foot", Bone("Base Human" + side + "Calf", thigh, 0, -1, 0.9f, 0.9f), 0, -1, 0.9f, 0.9f);
		}
		// Counting down from the pelvis, Spine, Spine1, Spine2 and Ribcage are levels 1 to 4 and
		// the neck is level 5; none of the spine links has a collider.
		GameObject ribcage = Make("Base HumanRibcage", Make("Base HumanSpine2", Make("Base HumanSpine1", Make("Base HumanSpine", pelvis, 0, 0), 0, 0), 0, 0), 0, 0);
		Make("Base HumanClavicle", ribcage, 0, 0);
		// The ribcage shares the pelvis position, so the neck box lies 2.5 right and 1.75 up from
		// the body centre.
		Bone("Base HumanNeck", ribcage, 2.5f, 1.75f, 1, 1.5f);
		duck.mDuckCollider = pelvis.GetComponent<Collider>();
		duck._FullLifeBarPrefab = parts[0];
		duck._HalfLifeBarPrefab = parts[1];
		duck._ParticalEfectCubePrefab = parts[2];
		duck._Before = before;
		duck._After = after;
		duck.ZombieMaterial = zombie;
		duck.ZombieTexture = skins;
		duck.mYxies = new float[] { 10, 18, 26 };
		duck.mDuckCreateBoundXaxis = 44;
		return deer;
	}
	
	/// <summary>
	/// Sets the fields directly and never reads a static instance, since those are set later by the
	/// components' own Start methods.
	/// </summary>
	public static void Build()
	{
		// The diffuse shader is each deer's before shader and the transparent one its after
		// shader.
		Shader diffuse = Shader.Find("Diffuse"), transparent = Shader.Find("Transparent/Diffuse");
		
		// Level 1 walks 2 deer at speed 6 and level 2 runs 3 at speed 8; GamePlayScene starts on
		// level 1 and repeats level 2 after it.
		Make("Level Manager", null, 0, 0).AddComponent<LevelManager>()._level = new Level[] {
			NewLevel("Level 1", 6, 2, 3, 10, Level.eDeerAnymation.walk), NewLevel("Level 2", 8, 3, 5, 15, Level.eDeerAnymation.run) };
		// The order is gun numbers 1 to 4; the most bullets any gun holds is the Modern's 10.
		Make("Gun Levels", null, 0, 0).AddComponent<GunLevels>()._level = new GunLevelManager[] {
			NewGun("Winchester", 5, 1, 50, 0, GunLevelManager.eZoomType.OneX), NewGun("Mauser", 6, 1.2f, 60, 500, GunLevelManager.eZoomType.twoX),
			NewGun("Savage", 8, 1.5f, 80, 1000, GunLevelManager.eZoomType.FourX), NewGun("Modern", 10, 0.8f, 100, 2000, GunLevelManager.eZoomType.FourX) };
		Make("Game Data Manager", null, 0, 0).AddComponent<GameDataManager>();
		
		GameObject hudObject = Make("HUD", null, 0, 0);
		HudLayerItemsManager hud = hudObject.AddComponent<HudLayerItemsManager>();
		hud._DucksKilledText = Label(hudObject, "Kills");
		hud._BulletsRemainingText = Label(hudObject, "Bullets");
		hud._CoinRemainingText = Label(hudObject, "Coins");
		hud._MagazineRemainingText = Label(hudObject, "Magazines");
		// Eleven bullet pictures cover 0 to 10 bullets, and six life pictures cover 0 to 5 misses,
		// ending at GameOverLimit 5.
		hud._BulletTextures = Art("Bullets", 11);
		hud._LifeTextures = Art("Life", 6);
		hud._BulletStrip = Picture(hudObject, "Bullet Strip", new Material(diffuse) { mainTexture = hud._BulletTextures[0] });
		hud._LifeSign = Picture(hudObject, "Life Sign", new Material(diffuse) { mainTexture = hud._LifeTextures[0] });
		hud._ReloadButton = Button(hudObject, "Reload Button");
		hud._AddMagazineButton = Button(hudObject, "Add Magazine Button");
		hud._ReloadingSign = Button(hudObject, "Reloading");
		
		GameObject sounds = Make("Sounds", null, 0, 0);
		sounds.AddComponent<AudioSource>();
		// playSound matches clips by exact name, giving nine clips: "Button", then fire and reload
		// for guns 1 to 4, such as "Gun2Fire" and "Gun2Reload".
		List<AudioClip> clips = new List<AudioClip> { new AudioClip { name = "Button" } };
		for(int gun = 1; gun <= 4; gun++)
		{
			clips.Add(new AudioClip { name = "Gun" + gun + "Fire" });
			clips.Add(new AudioClip { name = "Gun" + gun + "Reload" });
		}
		sounds.AddComponent<PlayAudioSounds>()._Clips = clips.ToArray();
		
		Camera playCamera = Make("Play Scene Camera", null, 0, 18).AddComponent<Camera>();
		Camera weaponCamera = Make("Weapon Camera", null, 0, 18).AddComponent<Camera>();
		// The rifles cast their ray from the weapon camera's position along +z, so wherever that
		// camera sits is where a shot lands.
		playCamera.transform.position = weaponCamera.transform.position = new Vector3(0, 18, -10);
		// Show reports the play camera's orthographic size as the zoom, starting from 12.
		playCamera.orthographicSize = weaponCamera.orthographicSize = 12;
		Camera.main = playCamera;
		// From its start at (0, 18), the default limits of 20 and 12 keep the weapon camera within
		// x -20 to 20 and y 6 to 30.
		weaponCamera.gameObject.AddComponent<AccelerometerPanning>();
		
		Make("Game Play Scene", null, 0, 0).AddComponent<GamePlayScene>().GameOverLimit = 5;
		OnScreenObjectTracker tracker = Make("Tracker", null, 0, 0).AddComponent<OnScreenObjectTracker>();
		// Markers appear for deer outside the weapon camera's view, not the play camera's.
		tracker._MarkerPrefab = Prefab("Marker");
		tracker._TrackingCamera = weaponCamera;
		
		GameObject weaponsObject = Make("Weapons Manager", null, 0, 0);
		WeaponsManager weapons = weaponsObject.AddComponent<WeaponsManager>();
		weapons.mWeaponCamera = weaponCamera;
		weapons.mPlaySceanCamera = playCamera;
		weapons.mArrWeaponsPrefabs = new GameObject[] { Rifle<WinchesterRifle>("Winchester Rifle"), Rifle<MauserRifle>("Mauser Rifle"),
			Rifle<SavageRifle>("Savage Rifle"), Rifle<ModernRifle>("Modern Rifle") };
		
		// DeerTextureControl colours the manager's first child.
		GameObject ducksObject = Make("Ducks Manager", weaponsObject, 0, 0);
		Picture(ducksObject, "Deer Colour", new Material(diffuse));
		DucksManager ducks = ducksObject.AddComponent<DucksManager>();
		// All three deer share one four-texture array as ZombieTexture, and deer 1 to 3 take
		// textures 1 to 3 for their pelvis.
		ducks.DeerMaterials = new Material[] { new Material(diffuse) { name = "Brown Deer" }, new Material(diffuse) { name = "Grey Deer" } };
		ducks.DeerTexture = Art("Deer", 4);
		// One set of parts is shared by every deer: full life bar, half life bar, blood.
		GameObject[] parts = { Prefab("Full Life Bar"), Prefab("Half Life Bar"), Prefab("Blood") };
		Material zombie = new Material(diffuse);
		ducks.mNormalDuckPrefabArry = new GameObject[] { Deer(1, diffuse, transparent, parts, zombie, ducks.DeerTexture),
			Deer(2, diffuse, transparent, parts, zombie, ducks.DeerTexture), Deer(3, diffuse, transparent, parts, zombie, ducks.DeerTexture) };
	}
	
	// 30 frames a second.
	public static void Wait(float seconds)
	{
		// Rounds to whole frames: 0.5 s runs 15 frames, and 0.01 s or a negative time runs none.
		for(int frame = (int)Math.Round(seconds * 30); frame > 0; frame--)
			Host.Frame(1 / 30f);
	}
	
	/// <summary>
	/// Collects every NormalDuck under the manager, leaving out any whose root (the body's parent)
	/// is listed in mArrNormalDucksPool.
	/// </summary>
	public static List<NormalDuck> FieldDeer()
	{
		List<NormalDuck> field = new List<NormalDuck>();
		foreach(NormalDuck deer in DucksManager.mInstance.GetComponentsInChildren<NormalDuck>())
			if(!DucksManager.mInstance.mArrNormalDucksPool.Contains(deer.transform.parent.gameObject))
				field.Add(deer);
		return field;
	}
	
	public static string Show()
	{
		// Until a wait has run, Time.time is 0 and no manager is read.
		if(Time.time == 0)
			return "the hunt starts with the first wait";
		HudLayerItemsManager hud = HudLayerItemsManager.Instance;
		Vector3 aim = WeaponsManager.mInstance.mWeaponCamera.transform.position;
		string screen = string.Format("{0:0.0}s {1}: kills {2} bullets {3} coins {4} magazines {5} misses {6} aim ({7:0.0}, {8:0.0}) zoom {9}",
			Time.time, LevelManager._instances._currentLevelName, hud._DucksKilledText.text, hud._BulletsRemainingText.text, hud._CoinRemainingText.text,
			hud._MagazineRemainingText.text, WeaponsManager.mInstance.NoOfBulletMised, aim.x, aim.y, WeaponsManager.mInstance.mPlaySceanCamera.orthographicSize);
		if(hud._AddMagazineButton.activeSelf)
			screen += " [add magazine]";
		if(hud._ReloadingSign.activeSelf)
			screen += " [reloading]";
		// A living deer with LiveBar 2 shows as full life; any other LiveBar value shows as half
		// life.
		foreach(NormalDuck deer in FieldDeer())
			screen += string.Format(" | deer ({0:0.0}, {1:0.0}) {2}", deer.transform.position.x, deer.transform.position.y,
				deer.Die ? "dead" : deer.LiveBar == 2 ? "full life" : "half life");
		return screen;
	}
	
	static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same on every machine; bad text throws
		// FormatException, which Main turns into the usage line.
		return float.Parse(word, System.Globalization.CultureInfo.InvariantCulture);
	}
	
	static bool Run(string[] words)
	{
		// Before the first wait, these five commands are accepted and do nothing; pref, tilt and
		// wait work at any time.
		if(Time.time == 0 && Array.IndexOf(new string[] { "fire", "zoom", "addmag", "pause", "resume" }, words[0]) >= 0)
			return true;
		// The key joins the command word and the word count, so "tilt 0.5 -1" gives "tilt3", and a
		// wrong count falls through to false.
		switch(words[0] + words.Length)
		{
		case "pref3":
			// A value with a dot is stored as a float, otherwise as an int; for example "pref
			// SniperCtr 1" stores 1, and the rifles then divide their panning speed by 5.
			if(words[2].Contains("."))
				PlayerPrefs.SetFloat(words[1], Number(words[2]));
			else
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			return true;
		case "tilt3":
			// AccelerometerPanning reads this every frame; z is always 0.
			Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), 0);
			return true;
		case "wait2":
			Wait(Number(words[1]));
			return true;
		case "fire1":
			WeaponsManager.mInstance.fireCurrentWeapon();
			return true;
		case "zoom2":
			WeaponsManager.mInstance.ZoomIn(int.Parse(words[1]));
			return true;
		case "addmag1":
			WeaponsManager.mInstance.AddMagazineCurrentWeapon();
			return true;
		case "pause1":
			DucksManager.mInstance.pauseAllDuckMovements();
			return true;
		case "resume1":
			DucksManager.mInstance.resumeAllDuckMovements();
			return true;
		}
		return false;
	}
	
	public static void Main()
	{
		Build();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			bool known;
			try
			{
				// Only FormatException is caught; any other exception from a command leaves Main
				// and ends the loop.
				known = words.Length > 0 && Run(words);
			}
			catch(FormatException)
			{
				known = false;
			}
			// Commands skipped before the first wait still count as known and print the status.
			Console.WriteLine(known ? Show() : Usage);
		}
	}
}
