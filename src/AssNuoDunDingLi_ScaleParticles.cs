/*
 * Scales a particle effect and its child systems by ScaleSize. Awake records each system's start
 * size, plus its length and velocity scales when it has a renderer, into one flat list. Start sets
 * the object's scale, writes the recorded values times ScaleSize and hides the child systems that
 * have renderers. After 0.2 seconds, setActive turns them back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AssNuoDunDingLi_ScaleParticles : MonoBehaviour
{

    private ParticleSystem[] particles;
    public float ScaleSize = 1.0f;
    private List<float> initialSizes = new List<float>();

    void Awake()
    {
        ParticleSystem[] systems = gameObject.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem system in systems)
        {
            // The list gets one entry per system plus two more when a renderer exists, and Start
            // reads it back in the same order, so both passes must see the same systems in the
            // same order. Example: a system with a renderer and start size 0.5 adds 0.5 and then
            // its two scales; with ScaleSize 2, Start writes 1.0 as its start size.
            initialSizes.Add(system.startSize);

            ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
            if (renderer)
            {
                initialSizes.Add(renderer.lengthScale);
                initialSizes.Add(renderer.velocityScale);
            }
        }
    }

    void Start()
    {
        gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);

        int i = 0;

        particles = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem system in particles)
        {
            // Sizes follow the object's scale, ScaleSize.
            system.startSize = initialSizes[i++] * ScaleSize;

            ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
            if (renderer)
            {
                renderer.lengthScale = initialSizes[i++] * ScaleSize;
                renderer.velocityScale = initialSizes[i++] * ScaleSize;
                // Only systems with a renderer, other than one on this object itself, are hidden;
                // the coroutine reactivates all of them after t seconds.
                if (system.gameObject != gameObject)
                    system.gameObject.SetActive(false);
            }
        }
        StartCoroutine(setActive(0.2f));
    }

    /// <summary>
    /// Reactivates the object of every cached system, including ones that were never hidden.
    /// </summary>
    IEnumerator setActive(float t)
    {
        yield return new WaitForSeconds(t);
        foreach (var item in particles)
        {
            item.gameObject.SetActive(true);
        }
    }
}
