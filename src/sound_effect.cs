using UnityEngine;

/// <summary>
/// Lives on the object "SF"; plays the clip whose name is asked for through its AudioSource.
/// </summary>
public class sound_effect : MonoBehaviour {

	public AudioSource AS;
	public AudioClip[] clips;

	public void Play_sound(string sound_name)
	{
		foreach (AudioClip clip in clips)
		{
			if (clip.name == sound_name)
			{
				AS.PlayOneShot(clip);
			}
		}
	}
}
