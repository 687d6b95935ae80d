/*
 * Loops five paddling clips on its own AudioSource at 0.7 volume while sound effects are enabled.
 * The component removes itself otherwise, or when more than one non-fading Jukebox exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PaddlingSfx : MonoBehaviour {

	AudioSource radio;
	List<AudioClip> tracks;
	float normalVolume = 1.0f;

	// Use this for initialization
	void Start () {


		if (!Constants.Sfx) {
			DestroyImmediate(this);
			return;
		}
		
		// Counts Jukebox players that are not fading out, not PaddlingSfx.
		if (FindObjectsOfType<Jukebox> ().Count (j => !j.fadeOut) > 1) {
			DestroyImmediate (this);
			return;
		}
		radio = gameObject.AddComponent<AudioSource> ().GetComponent<AudioSource> ();
		radio.volume = 0.7f;
		tracks = new List<AudioClip>();
		
		AudioClip clip = (AudioClip)Resources.Load("sounds/WaterSounds/paddling01panting");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/WaterSounds/paddling02panting");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/WaterSounds/paddling03panting");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/WaterSounds/paddling04panting");
		tracks.Add (clip);
		clip = (AudioClip)Resources.Load("sounds/WaterSounds/paddling05panting");
		tracks.Add (clip);
		StartCoroutine ("playMusicCoroutine");
		
	}
	
	IEnumerator playMusicCoroutine() {
		// Waits one second of scaled time before the first clip.
		yield return new WaitForSeconds (1.0f);
		// The int overload excludes the maximum, so with five clips the first index is 0 to 3.
		// After that the clips follow in order, wrapping by modulo.
		int i = Random.Range (0, tracks.Count - 1);
		while (true) {
			int track = i % tracks.Count;
			radio.clip = tracks [track];
			// Unity priorities run from 0 (highest) to 256 (lowest), so other sources get voices
			// before this one.
			radio.priority = 210;
			radio.Play ();
			float elapsed = 0f;
			while (elapsed <= (tracks [track].length)) {
				yield return true;
				elapsed += Time.unscaledDeltaTime;
			}
			i++;
		}
	}
}
