/*
 * Plays button and success clips on one AudioSource and mutes or unmutes it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource audioSource;

	public AudioClip successAudio;

	public AudioClip buttonAudio;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void RefreshSoundButton(bool isOpenSound)
	{
		// Muting sets the volume to 0 rather than stopping clips, which also silences every
		// PlayOneShot. The choice is saved through CommonDefine, and the mute marker shows while
		// sound is off.
		GameManager.gameManagerInsta.gamePanel.closeSoundFlg.SetActive(!isOpenSound);
		CommonDefine.SaveSound(isOpenSound);
		if (isOpenSound)
		{
			audioSource.volume = 1f;
		}
		else
		{
			audioSource.volume = 0f;
		}
	}

	public void PlaySuccessAudio()
	{
		audioSource.PlayOneShot(successAudio);
	}

	public void PlayButtonAudio()
	{
		audioSource.PlayOneShot(buttonAudio);
	}
}
