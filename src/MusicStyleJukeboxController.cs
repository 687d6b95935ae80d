using UnityEngine;

public class MusicStyleJukeboxController : MonoBehaviour {

	public GAME_MUSIC_MOOD Music = GAME_MUSIC_MOOD.RACING;

	// Use this for initialization
	void Start () {
		// Runs once in Start, so the mood changes each time a scene containing this controller
		// loads.
		Jukebox.fadeToTrack (Music);
	}
}
