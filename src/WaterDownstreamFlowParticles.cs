/*
 * Scales the particle start speed once at start by the level's water speed multiplier, so a speed
 * of 2 with a multiplier of 1.5 becomes 3.
 */
using UnityEngine;

public class WaterDownstreamFlowParticles : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var particles = GetComponent<ParticleSystem>();
        var multi = Level.getInstance().levelConfiguration.WaterSpeedMultiplier;
        particles.startSpeed = particles.startSpeed*multi;
    }

}
