/*
 * Moves a target along waypoints, tracks its hits, and fades it out when it dies.
 * createDuckMovement builds a timed action sequence on a child helper object, so pausing, resuming
 * and cancelling movement all act on that one object. bulletHitTheDuck uses LiveBar to choose
 * between a wounding hit and a kill. On a kill it replaces the helper with a new one that waits
 * three seconds and then starts a repeating alpha fade. destroyDuck removes the helper, and
 * subclasses extend destroyDuck to hand the object back to its owner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DuckBaseClass : MonoBehaviour 
{
	public GameObject _FullLifeBarPrefab;
    public GameObject _HalfLifeBarPrefab;
   
    public Shader _Before;
	public Shader _After;
	
	public Collider mDuckCollider;
	public float mDuckMovementSpeed;
	
	/// <summary>
	/// Set when a movement sequence starts and cleared on a kill; bulletHitTheDuck ignores hits
	/// while it is false, so a dying target cannot be killed twice.
	/// </summary>
	protected bool mIsDuckInMovement;
	protected Vector2[] mDuckMoveWavePoints;
	
	public GameObject _ParticalEfectCubePrefab;
	protected GameObject mMovementActionObject;
	private GameObject BlodEffectClon;
	
	public int LegHit = 0;
	
	public bool Die = false;
	
	private GameObject HalfLifeBar;
	private GameObject FullLifeBar;
	
	public Texture2D _LifeBarHalfPic;
	public Material LifeBarMaterial;
	
	public Quaternion _ZombieRotation;
	/// <summary>
	/// Hit state read by bulletHitTheDuck and resumeDuckMovement: 2 plays "walk1", 1 switches to
	/// "walk2" and the half life bar, 0 is the killing hit; the kill path sets it back to 2 so a
	/// reused target starts full.
	/// </summary>
	public int LiveBar = 2;
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	protected void UpdateDuckMovement () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Each waypoint's move lasts its distance from the previous point divided by the level's
	/// target speed, so pace is constant: from x=25 to x=-25 at speed 5 the move takes 50/5 = 10
	/// seconds.
	/// </summary>
	protected void createDuckMovement(Vector3[] duckMoveWavePoints)
	{
		mIsDuckInMovement = true;
		
		destroyMovementObject();
		createMovementObject();
		
		CAction[] movementActionList = new CAction[duckMoveWavePoints.Length + 2];// + 2 to recieve duckWaveReachedDestination and duckPassedOutOfScreen events
		Vector3 prevPointPos = transform.position;
		for(int t= 0; t < duckMoveWavePoints.Length; t++)
		{
			float moveDuration = ( Vector3.Distance(prevPointPos, duckMoveWavePoints[t]) / LevelManager._instances._CurrentTargetSpeed);
			movementActionList[t] = CMoveTo.create(mMovementActionObject, gameObject, duckMoveWavePoints[t], moveDuration);
			prevPointPos = duckMoveWavePoints[t];
		}
	
		movementActionList[duckMoveWavePoints.Length] = CCallFunc.createCallAfterDelay(mMovementActionObject, duckReachedDestination, 0.2f); // To delay the function call by very small amount...not very important though
		movementActionList[duckMoveWavePoints.Length + 1] = CCallFunc.createCallAfterDelay(mMovementActionObject, destroyDuck, 0.2f); // To delay the function call by very small amount...not very important though
        CAction actionSequence = CSequence.create(mMovementActionObject,movementActionList);
        actionSequence.runAction();
	}
	
	
	public bool isRaycastHitTheDuck(Vector3 origin, Vector3 direction)
	{
		Ray ray1 = new Ray(origin, direction);
		RaycastHit hit;
		return mDuckCollider.Raycast(ray1, out hit, 100);
	}
	
	protected virtual void duckReachedDestination()
	{
	
	}
	
	protected void destroyMovementObject()
		{
		if(mMovementActionObject != null)
		{
			DestroyObject(mMovementActionObject);
			mMovementActionObject = null;			
		}
	}
	protected void createMovementObject()
	{
		// We create this game object, so that we could call actions on this game object
		// If we call actions directly on this entity, our entity could do some unexpected displacment.
		mMovementActionObject = new GameObject();
		mMovementActionObject.name = "Movement Action";
		mMovementActionObject.transform.parent = transform;
	}
	
	protected virtual void destroyDuck()
	{		
	
		destroyMovementObject();
	}
	
	/// <summary>
	/// Deactivating the helper halts the sequence it carries; living targets also switch to the
	/// idle clip, while dead ones keep their current clip.
	/// </summary>
	public virtual void pauseDuckMovement()
	{
		
		if(mMovementActionObject != null && !Die)
		{	mMovementActionObject.SetActive(false);
			
			GetComponent<Animation>().Play("idle");
		}
		else if(mMovementActionObject != null && Die)
		{
			mMovementActionObject.SetActive(false);
		}
	}
	
	
	public virtual void MakeRunDeer()
	{
		
			if(mMovementActionObject != null )
		{	mMovementActionObject.SetActive(false);
			
			GetComponent<Animation>().Play("walk1");
		}
		
	}
	
	
	public virtual void resumeDuckMovement()
	{
		if(mMovementActionObject != null && !Die)
		{
			mMovementActionObject.SetActive(true);
			if(LiveBar == 2)
			{
				GetComponent<Animation>().Play("walk1");
			}
			else
			{
				GetComponent<Animation>().Play("walk2");
			}
		}
		
		else if(mMovementActionObject != null && Die)
		{
			mMovementActionObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Returns 1 only for the killing hit and 0 otherwise, which NormalDuck relies on to pay out
	/// once per kill.
	/// </summary>
	public virtual int bulletHitTheDuck()
	{
		
		if (mIsDuckInMovement == false) 
		{
			return 0;
		}
		if(LiveBar ==0)
		{
			
			mDestroyLifeBar();
			DucksManager.mInstance.mkilledDuck ++;
			GetComponent<Animation>().Play("die");
			BlodEffectClon = GameObject.Instantiate(_ParticalEfectCubePrefab,WeaponsManager.mInstance.BullectHitPoint, Quaternion.identity) as GameObject;
			// A new helper drops the remaining waypoints and the scheduled destroyDuck, leaving
			// only the three-second delay before makeTheDuckFallDown.
			destroyMovementObject();
			createMovementObject();
			mIsDuckInMovement = false;
			LiveBar=2;
			HudLayerItemsManager.Instance.NoOfDucksKilled ++;
			SetCollider(false);
			CCallFunc actionCall = CCallFunc.create(mMovementActionObject, makeTheDuckFallDown);
			CDelayTime actionDelay = CDelayTime.create (mMovementActionObject,3);
			
			CSequence sequence = CSequence.create(mMovementActionObject,actionDelay,actionCall);
			sequence.runAction();
			return 1;
			
		}
		if(LiveBar == 1)
		{
			GetComponent<Animation>().Play("walk2");
			GetComponent<Animation>()["walk2"].speed = LevelManager._instances._icurrentDeerAnimationSpeed;
			mChangeLifeBarTexture();
			BlodEffectClon = GameObject.Instantiate(_ParticalEfectCubePrefab,WeaponsManager.mInstance.BullectHitPoint, Quaternion.identity) as GameObject;
			
			StartCoroutine(DestroyBlodObj(0.2f));
		}
		return 0;
	}
	
	/// <summary>
	/// Walks a fixed child hierarchy: child 3, then for its children 0 and 1 a chain of three
	/// colliders each, plus one deeper object; GetChild throws if the model has fewer children than
	/// this path expects.
	/// </summary>
	public void SetCollider(bool state)
	{
		
		Transform trans = transform.GetChild(3);
		trans.collider.enabled = state;
		Transform parttrans = trans;
		{
			
			for(int i =0; i<=1; i++)
			{
				trans = trans.GetChild(i);
				trans.collider.enabled = state;
				trans = trans.GetChild(0);
				trans.collider.enabled = state;
				trans = trans.GetChild(0);
				
				trans.collider.enabled = state;
			
				trans = parttrans;
			}
		}
		transform.GetChild(3).GetChild(2).GetChild(0).GetChild(0).GetChild(0).GetChild(1).collider.enabled = state;
	}
	
	void makeTheDuckFallDown()
	{
		destroyMovementObject();
		createMovementObject();
		mChangeRenderer();
	}
	
	/// <summary>
	/// Each call lowers alpha by 0.1 and reschedules itself every 0.2 seconds; from the alpha of 1
	/// set in createMovement, about ten steps (roughly two seconds) take it below 0.0001, when the
	/// target is destroyed and the blood effect removed.
	/// </summary>
	void mChangeRenderer()
	{
		
		Transform trans = transform.GetChild(3);
		
		
		trans.renderer.material.shader = _After;
		trans.renderer.material.color = new Color(trans.renderer.material.color.r,trans.renderer.material.color.g,trans.renderer.material.color.b,(trans.renderer.material.color.a-0.1F));
			if(transform.GetChild(3).renderer.material.color.a < 0.0001F)
				{
					destroyDuck();
					GameObject.Destroy(BlodEffectClon);
				}
			else
			{
				StartCoroutine(mChangeColor(0.2f));
			}
	}
	
	IEnumerator mChangeColor(float waitTime)
    {
       yield return new WaitForSeconds(waitTime);
        mChangeRenderer();
    }
	
	IEnumerator DestroyBlodObj(float waitTime)
    {
       yield return new WaitForSeconds(waitTime);
        
        GameObject.Destroy(BlodEffectClon);
    }
	
	/// <summary>
	/// Old bars are destroyed first so a reused target never carries two; the new bar sits 7.5
	/// units above the target and follows it as a child.
	/// </summary>
	public void mCreateLifeBar()
	{
		
		GameObject.Destroy(FullLifeBar);
		GameObject.Destroy(HalfLifeBar);
		FullLifeBar = GameObject.Instantiate(_FullLifeBarPrefab,new Vector3(transform.position.x,(transform.position.y+7.5F),transform.position.z),Quaternion.identity) as GameObject;
		FullLifeBar.transform.parent = transform;
	}
	
	void mDestroyLifeBar()
	{
		GameObject.Destroy(FullLifeBar);
		GameObject.Destroy(HalfLifeBar);
	}
	
	void mChangeLifeBarTexture()
	{
		GameObject.Destroy(FullLifeBar);
		HalfLifeBar = GameObject.Instantiate(_HalfLifeBarPrefab,new Vector3(transform.position.x,(transform.position.y+7.5F),transform.position.z),Quaternion.identity) as GameObject;
		HalfLifeBar.transform.parent = transform;
		HalfLifeBar.layer = 9;
	}
	
		
}
