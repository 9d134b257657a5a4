using UnityEngine;

public class PlayAudioSounds : MonoBehaviour
{
	public AudioClip[] _Clips;
	
	public static PlayAudioSounds mInstance;
	
	public static PlayAudioSounds Instance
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
	
	// A name with no clip plays nothing.
	public void playSound(string name)
	{
		foreach(AudioClip clip in _Clips)
		{
			if(clip.name == name)
			{
				GetComponent<AudioSource>().PlayOneShot(clip);
				return;
			}
		}
	}
}
