/*
 * Plays background music for the current mood and hands over to a new mood when asked. Start
 * removes the component when another non-fading player exists, keeps the object across scene
 * loads, fills the clip list from the static GameMusicMood and starts the playback coroutine.
 * fadeToTrack marks the current player as fading and spawns a fresh GameObject whose Start reads
 * the new mood. For a while two players exist: the old one lowers its volume until it destroys
 * itself, and the new one stays silent for three seconds before playing at full volume.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;

	public class Jukebox : MonoBehaviour {

	AudioSource radio;
	List<AudioClip> tracks;
	float normalVolume = 1.0f;

	public bool fadeIn;
	public bool fadeOut;
	static Jukebox instance; 
	public bool randomizeFirstTrack;
	public static GAME_MUSIC_MOOD GameMusicMood;

	void Start () {
		// Players already marked fadeOut are not counted, so an object spawned by fadeToTrack
		// passes this check while the old one is still fading.
		if (FindObjectsOfType<Jukebox> ().Count (j => !j.fadeOut) > 1) {
			DestroyImmediate (this);
			return;
		}
			
		DontDestroyOnLoad(gameObject);

		gameObject.name = "Jukebox";
		radio = gameObject.AddComponent<AudioSource> ().GetComponent<AudioSource> ();
		tracks = new List<AudioClip>();

		switch (GameMusicMood) {
		case GAME_MUSIC_MOOD.THEME:
			loadMenuTrack ();
			break;
		case GAME_MUSIC_MOOD.RACING:
			loadRacingTrack ();
			break;
		case GAME_MUSIC_MOOD.CREDITS:
			loadCreditsTrack();
			break;
		}

		if (Constants.Music || GameMusicMood == GAME_MUSIC_MOOD.CREDITS)
			StartCoroutine ("playMusicCoroutine");

		// instance is set only after the duplicate check, so a removed duplicate never becomes the
		// target of notifyPlayMusic.
		instance = this;

	}

	public static Jukebox getInstance(){
		return instance;
	}

	public static void fadeToTrack(GAME_MUSIC_MOOD gotoStyle){
		if (instance == null) {
			// With no player yet, one is created first, and its Start later loads the current
			// mood.
			instance = new GameObject ().AddComponent<Jukebox> ().GetComponent<Jukebox>();
		}
		// Asking for the mood already set does nothing, so the current player keeps going without
		// a restart.
		if (gotoStyle == GameMusicMood)
			return;
		instance.fadeOut = true;
		GameMusicMood = gotoStyle;
		// The new object's Start runs later and reads GameMusicMood, which is why the mood is
		// stored before the object is created.
		instance = new GameObject ().AddComponent<Jukebox> ().GetComponent<Jukebox> ();
		instance.fadeIn = true;
	}

	private void loadCreditsTrack(){
		tracks.RemoveAll(a=>a != null);
        AudioClip clip = (AudioClip)Resources.Load("sounds/tracks/YakinChampion");
        tracks.Add (clip);
		gameObject.name = gameObject.name+"_credits";
		randomizeFirstTrack = false;
	}

	private void loadMenuTrack(){
		tracks.RemoveAll(a=>a != null);
		 AudioClip clip = (AudioClip)Resources.Load("sounds/tracks/YakinTheme-Solo");
		tracks.Add (clip);
		gameObject.name = gameObject.name+"_menu";
		randomizeFirstTrack = false;
	}

	private void loadRacingTrack(){
		tracks.RemoveAll(a=>a != null);
		AudioClip clip = (AudioClip)Resources.Load("sounds/tracks/YakingTheme");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/tracks/YakinRun");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/tracks/YakinRun-Solo");
		tracks.Add (clip);
		gameObject.name = gameObject.name+"_racing";
		randomizeFirstTrack = true;

	}

	IEnumerator playMusicCoroutine() {
		int i = 0;
		if (randomizeFirstTrack) {
			// Range with int arguments excludes the maximum, so any of the tracks can come first.
			i = Random.Range (0, tracks.Count);
		}
		while (true) {
			// Cycles through the list: with three racing clips and a start of 2, the order is 2,
			// 0, 1, 2 and so on.
			int track = i % tracks.Count;
			radio.clip = tracks [track];
			if (fadeIn)
				radio.volume = 0.0f;
			radio.Play ();
			float elapsed = 0f;
			// Elapsed time counts unscaled time, so a timeScale of 0 does not skip the track.
			while (elapsed <= (tracks [track].length)) {
				yield return true;
				elapsed += Time.unscaledDeltaTime;
				if (fadeOut) {
					// Volume drops by half the frame time, so from 1.0 it reaches 0 after about
					// two seconds of scaled time, and then the object is destroyed.
					radio.volume -= Time.deltaTime/2.0f;
					if (radio.volume <= 0.0f){
						Destroy (gameObject);
						break;
					}
				} 
				else if (fadeIn) {
					// A fading-in player pauses after one frame at volume 0 and waits three
					// seconds of scaled time. elapsed does not advance meanwhile, so the wait does
					// not shorten the track.
					radio.Pause ();
					float stopWait = 3.0f;
					while (stopWait > 0.0f) {
						stopWait -= Time.deltaTime;
						yield return true;
					}
					fadeIn = false;
					radio.volume = 1.0f;
					radio.UnPause ();
				}
			}
			i++;
		}
	}

	/// <summary>
	/// Acts on the current player, not on one that is fading out.
	/// </summary>
	public static void notifyPlayMusic(bool play) {
		if(instance == null){
			return;
		}
		instance.playMusic(play);
	}

	void playMusic(bool play) {
		if(play){
			// The coroutine is started by name so StopCoroutine with the same string can end it,
			// and a restart begins again from the first or a random track.
			StartCoroutine("playMusicCoroutine");
		}
		else{
			StopCoroutine ("playMusicCoroutine");
			radio.Stop();
		}
	}
}
