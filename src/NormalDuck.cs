/*
 * Runs a pooled target that enters from a random side on a free row, walks straight across to the
 * mirrored x, and pays coins once when killed. On removal it frees its row and returns its pool
 * root to DucksManager. createMovement resets what the previous life changed, so one instance can
 * be reused.
 */
using UnityEngine;
using System.Collections;

public class NormalDuck : DuckBaseClass 
{
	protected enum NormalDuckmovement {
		LeftToRight = 0,
		RightToLeft = 1
	};
	
	public float mDuckCreateBoundXaxis = 0;
	public float mDuckCreateBoundYaxis = 0;
	
	public float[] mYxies;
	
	public Material[] DeerMaterials;
	public Material ZombieMaterial;

	public Texture2D[] ZombieTexture;
	
	public SkinnedMeshRenderer mDuckRenderer;
	public Camera _GamePlyCamera;
	
	private geDeerHitType meDeerHitType;
	
	
	public int Ylevel = 0;
	
	void Start () 
	{
		HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		mDuckCreateBoundXaxis = AccelerometerPanning.mInstance.mMovementAllowedInDirectionX + 3 - 1F * Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/100, 0, 0)).x;
	}
	
	IEnumerator Create()
    {
       yield return new WaitForSeconds(1);
        createMovement();
    }
	
	
	
	public void createMovement()
	{
		
		Transform trans = transform.GetChild(3);
		trans.renderer.material.shader = _Before;
		// Picks texture 0 to 3 at random, so ZombieTexture needs at least four entries.
		ZombieMaterial.mainTexture = ZombieTexture[UnityEngine.Random.Range(0,4)];
		trans.renderer.material.color = new Color(trans.renderer.material.color.r,trans.renderer.material.color.g,trans.renderer.material.color.b, 1F);
		SetCollider(true);
		Die = false;
		LiveBar = 2;
		LegHit = 0;
		
		float xAxis = mDuckCreateBoundXaxis;
		 Ylevel = mYlevell();
		float yAxis = mYxies[Ylevel] ;
		
		transform.rotation = Quaternion.identity;
		transform.Rotate(Vector3.up*-90);
		_ZombieRotation.eulerAngles = Vector3.up*(-90);
		// Half the time x is negated and the model turned a further 180 degrees: with a bound of
		// 25 the target walks 25 to -25 or -25 to 25.
		if(UnityEngine.Random.Range(0,2) == 0)
		{	
			xAxis *=-1;
			transform.Rotate(Vector3.up*180);	
			_ZombieRotation.eulerAngles = Vector3.up*(180);
		}
		
		mCreateLifeBar();
		Vector3 pos = new Vector3(xAxis,yAxis,0);
		Vector3 wayPoint = new Vector3((-1*pos.x),pos.y,pos.z);
		GetComponent<Animation>()[LevelManager._instances._sCurrentAnimationType].speed = LevelManager._instances._icurrentDeerAnimationSpeed;
		
		transform.position = pos;
		
		
		Vector3[] moveWavePoints = {wayPoint};
		createDuckMovement(moveWavePoints);
		
		
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Rows 0 to 2 are claimed in DucksManager's shared set; a taken row causes another draw, so a
	/// free row must exist.
	/// </summary>
	private int mYlevell()
	{
		int rndmnum = UnityEngine.Random.Range(0,3);
		
		if(DucksManager.mInstance.hDeerPresant.Add(rndmnum))
			return rndmnum;
		else
			return mYlevell();
	}
	
	
	public override int bulletHitTheDuck()
	{
		
		
		// Die is checked first so a dead target never pays again; the caller always gets 0.
		if(!Die && (base.bulletHitTheDuck()==1))
		{
			GameDataManager._instances.SetTotalCoins(LevelManager._instances._CurrentDuckCost);
			HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
			Die = true;
		
		}
		return 0;
	}
	
	
	protected override void destroyDuck()
	{
		
		
		// The row is freed before the pool return, because returnNormalDuckToPool can respawn at
		// once and the new target needs a row.
		DucksManager.mInstance.hDeerPresant.Remove(Ylevel);
		base.destroyDuck();
		DucksManager.Instance.returnNormalDuckToPool(transform.parent.gameObject);
		

		
	}
	
	public void StopAnimation()
	{
		GetComponent<Animation>().Play("idle1");
	}
}
