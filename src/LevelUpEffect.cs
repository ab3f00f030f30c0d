/*
 * Whenever enabled, restarts and plays every listed particle system, then deactivates itself ten
 * seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelUpEffect : MonoBehaviour
{
    public List<ParticleSystem> Particles;

    public void OnEnable()
    {
        foreach(var p in Particles)
        {
            p.Simulate(0f);
            p.Play();
        }

        // The string must match the Disable method's name exactly.
        Invoke("Disable", 10f);
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }
}
