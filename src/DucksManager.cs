/*
 * Keeps a pool of six pre-built targets, chosen at random from the first three prefabs and parked
 * at z 30, and puts them into play. Start computes spawn spacing and spawns the first target;
 * Update spawns more on a countdown until the level's count is reached. Each target comes back
 * through returnNormalDuckToPool, which respawns while kills are under the level-up limit and
 * loads the next level once all six are parked again. Pausing disables this component, which also
 * stops Update's spawning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DucksManager : MonoBehaviour 
{
	public GameObject[] mNormalDuckPrefabArry;
	
	public GameObject mNormalDuckPrefab;
	public float mCreateDucksDelay = 1;
	private bool mDucksManagerPaused = false;	
	private float mCurrCreateDucksDelay = 0;
	float mTimedelay =5;
	
	public int mkilledDuck =0;
	public int mNumberOfDuckInCurrentLevel =0;
	
	public Texture2D[] DeerTexture;
	public Material[] DeerMaterials;
	public Material DeerMaterial;
	
	public static DucksManager mInstance = null;
	
	private GameObject mNormalDucksPool;
	public ArrayList mArrNormalDucksPool;
	
	
	public static DucksManager Instance{
		
		get{
			return mInstance;
		}
	}
	
	public HashSet<int> hDeerPresant = new HashSet<int>();
	// Use this for initialization
	void Start () 
	{
		// Spacing shrinks with speed and count: at target speed 5 with 3 targets per level it is
		// 110 / (5 * 4) = 5.5 seconds.
		mTimedelay=110/(LevelManager._instances._CurrentTargetSpeed*(LevelManager._instances._CurrentNoOfDuck+1));
		
		Update_mCreateDucksDelay();
		mInstance = this;
		
		createNormalDucksPool();
		
		// The first timed spawn waits mCreateDucksDelay, which Update_mCreateDucksDelay set to the
		// target speed's number; later spawns wait mTimedelay.
		mCurrCreateDucksDelay = mCreateDucksDelay;
		CreateDuckFirstTime();
		
		
	}
	
	public void CreateDuckFirstTime()
	{
		mNumberOfDuckInCurrentLevel = 0;
		mNumberOfDuckInCurrentLevel ++;
		createDuck2();
	}
	
	
	
	public void DeerTextureControl()
	{
		print(WeaponsManager.mInstance.GunNoInWeaponsManager+" "+DeerTexture.Length);
		if((WeaponsManager.mInstance.GunNoInWeaponsManager == 1) || (WeaponsManager.mInstance.GunNoInWeaponsManager == 2))
		{
			transform.GetChild(0).renderer.material = DeerMaterials[0];
		}
		else
		{
			transform.GetChild(0).renderer.material = DeerMaterials[1];
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
		// The spawn in Start already counted as one, so with a level count of 3 Update spawns two
		// more.
		if(mNumberOfDuckInCurrentLevel <LevelManager._instances._CurrentNoOfDuck)
		{
			createDuck();
		}
	}
	
	public void Update_mCreateDucksDelay()
	{
		mCreateDucksDelay = LevelManager._instances._CurrentTargetSpeed;
	}
	
	private void createDuck2()
	{
		
		createNormalDuckFromPool();
	}
	private void createDuck()
	{
		
		mCurrCreateDucksDelay -= Time.deltaTime;
		if(mCurrCreateDucksDelay <= 0)
		{
			createNormalDuckFromPool();
			
			
			mCurrCreateDucksDelay = mTimedelay;
			mNumberOfDuckInCurrentLevel ++;
			
		}
	}

	
	void addNormalDuckToPool()
	{
		// Integer Random.Range excludes the upper bound, so prefab indices 0 to 2 are used.
		mNormalDuckPrefab = mNormalDuckPrefabArry[UnityEngine.Random.Range(0,3)];
		GameObject item = GameObject.Instantiate(mNormalDuckPrefab,Vector3.forward * 30,Quaternion.identity) as GameObject;
		item.transform.parent = mNormalDucksPool.transform;
		mArrNormalDucksPool.Add(item);
	}
	void createNormalDucksPool()
	{
		mNormalDucksPool = new GameObject();
		mNormalDucksPool.name = "Normal Ducks Pool";
		mNormalDucksPool.transform.parent = transform;
		mArrNormalDucksPool = new System.Collections.ArrayList();
		for(int t=0; t < 6;t++){
			addNormalDuckToPool();
		}
	}
	void createNormalDuckFromPool()
	{
		if(mArrNormalDucksPool == null)
		createNormalDucksPool();
		if(mArrNormalDucksPool.Count == 0){
			addNormalDuckToPool();
			
		}
		
		GameObject normalDuck = mArrNormalDucksPool[0] as GameObject;
		normalDuck.transform.GetChild(0).gameObject.GetComponent<Animation>().Play(LevelManager._instances._sCurrentAnimationType);
		
		// Layer 9 marks an active target; returnNormalDuckToPool sets 15 on the same three objects
		// when parking it.
		normalDuck.layer = 9;
		normalDuck.transform.GetChild(0).gameObject.layer = 9;
		normalDuck.transform.GetChild(0).GetChild(3).gameObject.layer = 9;
		normalDuck.GetComponentInChildren<NormalDuck>().createMovement();
		mArrNormalDucksPool.RemoveAt(0);
		
		OnScreenObjectTracker.Instance.createTrackerFor(normalDuck.GetComponentInChildren<NormalDuck>().gameObject);
	}
	public void returnNormalDuckToPool(GameObject normalDuck)
	{
		OnScreenObjectTracker.Instance.removeTrackerFor(normalDuck.GetComponentInChildren<NormalDuck>().gameObject);
		mArrNormalDucksPool.Add(normalDuck);
		normalDuck.transform.position = Vector3.forward * 30; 
		normalDuck.transform.rotation = Quaternion.identity;
		
		normalDuck.layer = 15;
		normalDuck.transform.GetChild(0).gameObject.layer = 15;
		normalDuck.transform.GetChild(0).GetChild(3).gameObject.layer = 15;
		
		// A respawn here takes a target back out before the count check below.
		if(LevelManager._instances._currentLevelUpLimit>mkilledDuck)
		{
			
			createDuck2();
		}
		
		if(mArrNormalDucksPool.Count == 6)
		{
			mkilledDuck = 0;
			GamePlayScene.mInstance.LoadNextLevel();
		}
	}
	
	
	public void pauseAllDuckMovements()
	{
		
		DuckBaseClass[] arrDuck = GetComponentsInChildren<DuckBaseClass>();
		foreach(DuckBaseClass duck in arrDuck)
		{
		
			duck.pauseDuckMovement();	
		}
		
		this.enabled = false;
	}
	
	public void resumeAllDuckMovements()
	{
		this.enabled = true;
		DuckBaseClass[] arrDuck = GetComponentsInChildren<DuckBaseClass>();
		foreach(DuckBaseClass duck in arrDuck)
		{
			duck.resumeDuckMovement();	
		}
	}
	
	public void StopAnimation()
	{
		// Plays idle on the head of the pool, the next target to be spawned; an empty pool throws
		// here.
		GameObject normalDuck = mArrNormalDucksPool[0] as GameObject;
		normalDuck.transform.GetChild(0).gameObject.GetComponent<Animation>().Play("idle");
	}
}
