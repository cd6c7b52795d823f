using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays effects once and music in a loop, by clip name, while the sound option is on.
/// </summary>
public class DRADAFEN_SoundManager : CSingletonMonobehaviour<DRADAFEN_SoundManager> {
	#region PUBLIC_VARIABLE
	public List<AudioClip> SEClipList = new List<AudioClip>();
	public List<AudioClip> BGMClipList = new List<AudioClip>();
	#endregion

	#region PRIVATE_VARIABLE
	private AudioSource mSEAudioSource;
	private AudioSource mBGMAudioSource;
	#endregion

	#region PRIVATE_FUNCTION
	void Awake() {
		DontDestroyOnLoad( gameObject );
		mSEAudioSource = gameObject.AddComponent<AudioSource>();
		mBGMAudioSource = gameObject.AddComponent<AudioSource>();
		mBGMAudioSource.loop = true;
	}

	AudioClip FindClip( List<AudioClip> clipList, string clipName ) {
		for( int i = 0; i < clipList.Count; i++ ) {
			if( clipList[i] != null && clipList[i].name == clipName )
				return clipList[i];
		}
		return null;
	}

	bool IsSoundEnable() {
		return DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.SOUND_ENABLE, 1 );
	}
	#endregion

	#region PUBLIC_FUNCTION
	/// <summary>
	/// Returns the clip's length, or 0 when the sound is off or no clip has that name.
	/// </summary>
	public float PlaySE( string clipName ) {
		if( false == IsSoundEnable() )
			return 0f;
		AudioClip clip = FindClip( SEClipList, clipName );
		if( clip == null )
			return 0f;
		mSEAudioSource.PlayOneShot( clip );
		return clip.length;
	}

	public void StopSE() {
		mSEAudioSource.Stop();
	}

	public void PlayBGM( string clipName ) {
		if( false == IsSoundEnable() )
			return;
		AudioClip clip = FindClip( BGMClipList, clipName );
		if( clip == null )
			return;
		mBGMAudioSource.clip = clip;
		mBGMAudioSource.Play();
	}

	public void StopBGM() {
		mBGMAudioSource.Stop();
	}
	#endregion
}
