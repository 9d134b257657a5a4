/*
 * Each frame, moves this object to 10 units above the assigned parent transform; it stays put
 * while no parent is set.
 */
using UnityEngine;

public class ProgressBarMoving : MonoBehaviour {
	
    public Transform _parrentObject;
    private Transform mMYObject;
    void Start()
    {
        mMYObject = transform; 
    }
    void Update()
    {
        if (_parrentObject != null)
        {
            mMYObject.position = new Vector3(_parrentObject.position.x, _parrentObject.position.y + 10f, _parrentObject.position.z);
        }
    }
}
