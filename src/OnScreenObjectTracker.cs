using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a marker at the left or right edge of the weapon camera's view for each tracked deer
/// that is outside it.
/// </summary>
public class OnScreenObjectTracker : MonoBehaviour
{
	public GameObject _MarkerPrefab;
	public Camera _TrackingCamera;
	
	public Dictionary<GameObject, GameObject> mMarkers = new Dictionary<GameObject, GameObject>();
	
	public static OnScreenObjectTracker mInstance;
	
	public static OnScreenObjectTracker Instance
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
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 camPos = _TrackingCamera.transform.position;
		float halfWidth = _TrackingCamera.orthographicSize * Screen.width / Screen.height;
		foreach(KeyValuePair<GameObject, GameObject> pair in mMarkers)
		{
			Vector3 pos = pair.Key.transform.position;
			bool outside = Mathf.Abs(pos.x - camPos.x) > halfWidth;
			pair.Value.SetActive(outside);
			if(outside)
			{
				pair.Value.transform.position = new Vector3(camPos.x + (pos.x < camPos.x ? -halfWidth : halfWidth), pos.y, pos.z);
			}
		}
	}
	
	public void createTrackerFor(GameObject target)
	{
		if(!mMarkers.ContainsKey(target))
		{
			mMarkers[target] = GameObject.Instantiate(_MarkerPrefab) as GameObject;
		}
	}
	
	public void removeTrackerFor(GameObject target)
	{
		GameObject marker;
		if(mMarkers.TryGetValue(target, out marker))
		{
			GameObject.Destroy(marker);
			mMarkers.Remove(target);
		}
	}
}
