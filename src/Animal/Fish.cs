/*
 * Plays every child particle system for 0.6 seconds whenever a collider that has a
 * CharacterController component enters this trigger; Start stops them so they stay idle until
 * then.
 */
using System.Collections;
using UnityEngine;

namespace Animal {
	public class Fish : MonoBehaviour {
		void Start() {
			stop();
		}

		void OnTriggerEnter2D(Collider2D col) {
			if(!col.GetComponent<CharacterController>()) {
				return;
			}
			StartCoroutine(emitCoroutine());
		}

		IEnumerator emitCoroutine() {
			start();
			yield return new WaitForSeconds(0.6F);
			stop();
		}

		void start() {
			foreach(ParticleSystem system in GetComponentsInChildren<ParticleSystem>()) {
				system.Play();
			}
		}


		void stop() {
			foreach(ParticleSystem system in GetComponentsInChildren<ParticleSystem>()) {
				system.Stop();
			}
		}
	}
}
