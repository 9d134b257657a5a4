/*
 * Holds a table of per-gun stats as serialized GunLevelManager entries and copies one entry into
 * flat current fields for other code to read. CurrentLevelData takes a 1-based gun number and also
 * recomputes the movement speed from the saved acceleration setting.
 */
using UnityEngine;
using System;

[Serializable] 
public class GunLevelManager 
{
	public enum eZoomType
	{
		OneX = 0,
		twoX = 1,
		FourX = 2,
		
		
	};
	public String _GunName;
	
	public int NumberOfBullet = 0;
	public float GunReloadingTime = 0.0f;
	public float FireingFrequncy;
	
	public int TotalNoOfMagazine = 0;
	
	public int MagazinePrice;
	public int GunPrice;
	
	public  eZoomType  _currenZoomType = eZoomType.OneX;
}


public class GunLevels : MonoBehaviour 
{
	public GunLevelManager[] _level;
	
	public static GunLevels _instances;
	
	public String _currentGunName;
	public float _currentGunMovement;
	public int _currentNumberOfBullet;
	public int _CurrentMagazinePrice;
	public int _CurrentGunPrice;
	
	public float _CurrentGunReloadingTime;
	
	public  float _CurrenFireingFrequncy;
	
	public String _sCurrentZoomType;
	public int _iCurrentZoomType;
	
	public int _CurrentTotalNoOfMagazine;
	
	// Use this for initialization
	void Start () 
	{
	 _instances = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void CurrentLevelData(int pIlevel)
	{ 
		// Zero or negative numbers return early and keep the previous values; CurrentLevelData(2)
		// reads _level[1].
		if(pIlevel<=0)
		return;
		
		pIlevel = pIlevel - 1;
		
		_currentGunName = _level[pIlevel]._GunName;
		
		
		_currentNumberOfBullet = _level[pIlevel].NumberOfBullet;
		
		_CurrentGunReloadingTime = _level[pIlevel].GunReloadingTime;
		
		_CurrenFireingFrequncy = _level[pIlevel].FireingFrequncy;
		
		_CurrentMagazinePrice = _level[pIlevel].MagazinePrice;
		
		_CurrentGunPrice = _level[pIlevel].GunPrice;
		
		SetAccrationSpeed();
		//-=========other Table====================
		
		_CurrentTotalNoOfMagazine = _level[pIlevel].TotalNoOfMagazine;
		
		
		// Maps the zoom enum to a name and a magnification: OneX gives 1, twoX gives 2, FourX
		// gives 4.
		switch(_level[pIlevel]._currenZoomType)
		{
			case GunLevelManager.eZoomType.OneX:
			_sCurrentZoomType = "OneX";
			_iCurrentZoomType = 1;
			break;
			case GunLevelManager.eZoomType.twoX:
			_sCurrentZoomType = "TwoX";
			_iCurrentZoomType = 2;
			break;
			case GunLevelManager.eZoomType.FourX:
			_sCurrentZoomType = "FourX";
			_iCurrentZoomType = 4;
			break;
		}
	
		
	}
	

	
	
	public void SetAccrationSpeed()
	{
		// The saved bar position is scaled by 250, so 0.4 gives 100.
		_currentGunMovement = GameDataManager._instances.GetccelerationBar() *250;
	}
	
	/// <summary>
	/// Takes a 0-based index, while GunPricTable below takes a 1-based one.
	/// </summary>
	public int MagazinePricTable(int index)
	{
		return _level[index].MagazinePrice;
	}
	public int GunPricTable(int index)
	{
		return _level[index-1].GunPrice;
	}
	
	
}
