/*
 * Plays the particle system while this trigger overlaps a collider tagged Water, and stops it on
 * exit.
 */
using UnityEngine;

public class WaterPOOF : MonoBehaviour {
    public ParticleSystem particles;


    void OnTriggerEnter (Collider other) {
        if (other.tag == "Water") {
            particles.Play();
        }
    }

    void OnTriggerExit (Collider other) {
        if (other.tag == "Water") {
            particles.Stop();
        }
    }
}
