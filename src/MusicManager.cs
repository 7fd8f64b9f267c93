/*
 * Persistent audio singleton with a looping background source and a one-shot effect source. Init
 * takes both volumes from saved settings, and clips load by name from Resources/Music.
 */
using UnityEngine;

//背景音乐与音效
public class MusicManager : MonoSingletonDontDestroy<MusicManager>
{
	public AudioSource Audio_BG;
	public AudioSource Audio_Spe;

	protected override void Init()
	{
		Audio_BG = gameObject.AddComponent<AudioSource>();
		Audio_Spe = gameObject.AddComponent<AudioSource>();
		Audio_BG.volume = Player.GetPlayer().MusicV;
		Audio_Spe.volume = Player.GetPlayer().SoundV;
	}

	public void PlayBG(string name)
	{
		Audio_BG.clip = Resources.Load("Music/" + name, typeof(AudioClip)) as AudioClip;
		Audio_BG.loop = true;
		Audio_BG.Play();
	}

	public void PlaySpe(string name)
	{
		Audio_Spe.PlayOneShot(Resources.Load("Music/" + name, typeof(AudioClip)) as AudioClip);
	}
}
