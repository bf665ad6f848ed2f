using System.Collections;
using UnityEngine;

/// <summary>
/// Plays its particle objects one after another when enabled.
/// </summary>
public class ParticleSequence : MonoBehaviour
{
    public GameObject[] particles;
    public float delay = 0.5f;

    void OnEnable()
    {
        StartCoroutine(play_particles());
    }

    IEnumerator play_particles()
    {
        foreach (GameObject particle in particles)
        {
            particle.SetActive(true);
            yield return new WaitForSeconds(delay);
        }
    }
}
