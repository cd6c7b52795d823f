/*
 * Playback states implicitly numbered 0 to 5, Stopped first.
 */
using UnityEngine;

public enum MP_MusicPlaybackState {
	Stopped,
	Playing,
	Paused,
	MPMInterrupted,
	SeekingForward,
	SeekingBackward
}
