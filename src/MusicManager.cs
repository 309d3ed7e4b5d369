/*
 * Records the current playlist and logs each request, marking looping ones.
 */
using UnityEngine;

public class MusicManager
{
	public PlaylistType playing;

	public void Play(PlaylistType playlist, bool loop)
	{
		playing = playlist;
		Debug.Log("Music > " + playlist + (loop ? " (loop)" : ""));
	}
}
