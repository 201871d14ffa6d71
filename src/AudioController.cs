using UnityEngine;

public class AudioController : Singleton<AudioController>
{
	/// <summary>
	/// Plays the clip through the object's AudioSource, adding one where it has none.
	/// </summary>
	public void PlayWeaponSound(AudioClip clip, GameObject source, float volume)
	{
		AudioSource audioSource = source.GetComponent<AudioSource>();
		if(audioSource == null)
		{
			audioSource = source.AddComponent<AudioSource>();
		}
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Play();
	}
}
