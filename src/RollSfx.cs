using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Plays one randomly chosen roll sound and then destroys its own GameObject.
/// </summary>
public class RollSfx : MonoBehaviour
{

    private AudioSource radio;
    List<AudioClip> tracks;

    void Start()
    {
        // With sound effects switched off, the sound's object removes itself before any AudioSource
        // is added.
        if (!Constants.Sfx)
        {
            DestroyImmediate(gameObject);
            return;
        }

        // Backs out when more than one Jukebox that is not fading out exists in the scene.
        if ( FindObjectsOfType<Jukebox>().Count(j => !j.fadeOut) > 1 )
        {
            DestroyImmediate(this);
            return;
        }

        radio = gameObject.AddComponent<AudioSource>().GetComponent<AudioSource>();
		radio.volume = 0.7f;
        tracks = new List<AudioClip>();
        tracks.Add((AudioClip)Resources.Load("sounds/WaterSounds/roll01-short"));
        tracks.Add((AudioClip)Resources.Load("sounds/WaterSounds/roll02-longer"));
        StartCoroutine("playMusicCoroutine");
    }

    IEnumerator playMusicCoroutine()
    {
        // Random.Range with int bounds excludes the upper bound, so the index is always 0 or 1
        // here.
        int i = Random.Range(0, tracks.Count);
        int track = i % tracks.Count;
        radio.clip = tracks[track];
        radio.priority = 220;
        radio.Play();
        float elapsed = 0.0f;
        RunManager runManager = RunManager.getInstance();
        // Runs until the clip length has passed, measured in unscaled seconds.
        while (elapsed <= tracks[track].length)
        {
            yield return true;
            if (runManager.RunComplete)
            {
                radio.volume -= Time.deltaTime * 0;
            }
            // Unscaled frame time, so slow motion does not stretch the wait and a timeScale of
            // zero does not cut the sound short.
            elapsed += Time.unscaledDeltaTime;
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Creates a fresh, bare GameObject for each sound, which the coroutine destroys when the clip
    /// ends.
    /// </summary>
    public static GameObject createSound()
    {
        GameObject go = new GameObject();
        go.AddComponent<RollSfx>();
        return go;
    }
}
