/*
 * Holds the per-level table and copies one level into the current fields that DucksManager,
 * NormalDuck and DuckBaseClass read. Speed, creation point and target index are drawn at random
 * each time CurrentLevelData runs, so two calls for the same level can differ.
 */
using UnityEngine;
using System;

[Serializable] 

public class Level 
{
	public enum eDeerAnymation
	{
		walk = 0,
		run = 1,
			
	};
	public String _levelName;
	public GameObject[ ] _target;
	public float[ ] _targetCreationPoint;
	public float[ ] _targetSpeed;
	public float _misHitLimit = 0;
	public int _levelUpLimit = 0;
	public int _NumberofDuck;
	public int _DuckCost;
	
	public float _AnimationSpeed;
	public  eDeerAnymation  _currenDeerAnymation = eDeerAnymation.walk;

}


public class LevelManager : MonoBehaviour 
{
	public Level[] _level;
	
	
	public static LevelManager _instances;
	
	public String _currentLevelName;
	public GameObject _currentTarget;
	public float _currentCreationPoint;
	public float _CurrentTargetSpeed;
	public float _currentmisHitLimit;
	public int _currentLevelUpLimit;
	
	public int _targetValue = 0;
	public int _CurrentNoOfDuck;
	public int _CurrentDuckCost;
	
	public int _iCurrentDeerAnimation;
	public String _sCurrentAnimationType;
	
	public float _icurrentDeerAnimationSpeed;
	
	
	void Start () 
	{
		// Keeps the screen from dimming during play; _instances is null until this Start runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		_instances = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void CurrentLevelData(int pIlevel)
	{
		if(pIlevel<=0)
		return;
		
		// Levels are numbered from 1; zero or below is ignored.
		pIlevel = pIlevel - 1;
		_currentLevelName = _level[pIlevel]._levelName;
		// Integer Random.Range excludes the upper bound, so any element can be picked, but each
		// array needs at least one entry.
		_currentCreationPoint = _level[pIlevel]._targetCreationPoint[UnityEngine.Random.Range(0,_level[pIlevel]._targetCreationPoint.Length)];
		_targetValue = UnityEngine.Random.Range(0,_level[pIlevel]._target.Length);
		_CurrentTargetSpeed = _level[pIlevel]._targetSpeed[UnityEngine.Random.Range(0,_level[pIlevel]._targetSpeed.Length)];
		_currentmisHitLimit = _level[pIlevel]._misHitLimit;
		_currentLevelUpLimit = _level[pIlevel]._levelUpLimit;
		_CurrentNoOfDuck = _level[pIlevel]._NumberofDuck;
		_CurrentDuckCost = _level[pIlevel]._DuckCost;
		
		_icurrentDeerAnimationSpeed =  _level[pIlevel]._AnimationSpeed;
		// Chooses the clip name the targets play: walk gives "walk1", run gives "walk2".
		switch(_level[pIlevel]._currenDeerAnymation)
		{
			case Level.eDeerAnymation.walk:
			{
				_sCurrentAnimationType = "walk1";
				break;
			}
			case Level.eDeerAnymation.run:
			{
				_sCurrentAnimationType = "walk2";
				break;
			}
		
		
		};
		
	}
	
	
}
