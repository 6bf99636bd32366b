/*
 * Each frame, steps every ParticleHelper in the particles list through the alpha, emission,
 * intensity and range changes that its own vary flags enable; several can apply to one helper in
 * the same frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fire : MonoBehaviour
{
    public List<ParticleHelper> particles;

    void Update()
    {
        foreach (ParticleHelper helper in particles)
        {
            if (helper.varyAlpha)
            {
                helper.IncreaseAlpha();
            }
            if (helper.varyEmission)
            {
                helper.IncreaseEmission();
            }
            if (helper.varyIntensity)
            {
                helper.IncreaseIntensity();
            }
            if (helper.varyRange)
            {
                helper.IncreaseRange();
            }
        }
    }
}
