using UnityEngine;

/// <summary>
/// Plays the sounds and the music, reached through Instance(). The audio switch lives in PlayerPrefs
/// "AudioOn", on by default; when off the listener's volume is 0, so nothing is heard.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager audioInstance;

	public AudioSource music;
	public AudioClip[] musicTracks;

	public AudioSource moveSound;
	public AudioSource deathSound;
	public AudioSource buttonSound;

	int nextTrack;

	public static AudioManager Instance(){
		if( audioInstance == null ){
			Debug.LogError( "Havn't Assigned AudioManager" );
		}
		return audioInstance;
	}

	void Awake(){
		audioInstance = this;
		UpdateVolume();
	}

	public bool IsAudioOn(){
		return PlayerPrefs.GetInt( "AudioOn", 1 ) == 1;
	}

	public void ChangeAudio(){
		PlayerPrefs.SetInt( "AudioOn", IsAudioOn() ? 0 : 1 );
		PlayerPrefs.Save();
		UpdateVolume();
	}

	void UpdateVolume(){
		AudioListener.volume = IsAudioOn() ? 1 : 0;
	}

	public void PlayMove(){
		moveSound.Play();
	}

	public void PlayDeath(){
		deathSound.Play();
	}

	public void PlayButtonPress(){
		buttonSound.Play();
	}

	/// <summary>
	/// Called every frame: once the current track has ended, starts the next, wrapping after the last.
	/// </summary>
	public void PlayNextTrack(){
		if( !music.isPlaying ){
			music.clip = musicTracks[ nextTrack ];
			music.Play();
			nextTrack = ( nextTrack + 1 ) % musicTracks.Length;
		}
	}
}
