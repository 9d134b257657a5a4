using UnityEngine;

/// <summary>
/// Sits on the weapon camera. The accelerometer moves it, held within the allowed distance either
/// side of where it started.
/// </summary>
public class AccelerometerPanning : MonoBehaviour
{
	public float mMovementSpeed;
	public float mMovementAllowedInDirectionX = 20;
	public float mMovementAllowedInDirectionY = 12;
	
	private Vector3 mStartPosition;
	
	public static AccelerometerPanning mInstance;
	
	// Use this for initialization
	void Start ()
	{
		mInstance = this;
		mStartPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.position + new Vector3(Input.acceleration.x, Input.acceleration.y, 0) * mMovementSpeed * Time.deltaTime;
		pos.x = Mathf.Clamp(pos.x, mStartPosition.x - mMovementAllowedInDirectionX, mStartPosition.x + mMovementAllowedInDirectionX);
		pos.y = Mathf.Clamp(pos.y, mStartPosition.y - mMovementAllowedInDirectionY, mStartPosition.y + mMovementAllowedInDirectionY);
		transform.position = pos;
	}
}
