/*
 * Registers the first enabled instance as _soundManager, cleared on disable, and holds the scene's
 * audio sources; PlaySound2 and StopSound play or stop whichever source is passed.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
	public static SoundsManager _soundManager=null;
	public AudioSource menuSound, voiceOnStart, failVoice, completeVoice, levelComplete, helpSound, ringPassSound;

	void OnEnable()
	{
		if(_soundManager==null)
		{
			_soundManager=this;
		}
	}

	void OnDisable()
	{
		if(_soundManager!=null)
		{
			_soundManager=null;
		}
	}

	public void PlaySound2(AudioSource sound)
	{
		sound.Play();
	}

	public void StopSound(AudioSource sound)
	{
		sound.Stop();
	}
}
