using UnityEngine;

/// <summary>
/// One part of a fire: each Increase call raises its value by a rate per second up to a maximum.
/// </summary>
[System.Serializable]
public class ParticleHelper {
	public ParticleSystem particle;
	public Light light;
	public bool varyAlpha, varyEmission, varyIntensity, varyRange;
	public float alphaRate, maxAlpha = 1f;
	public float emissionRate, maxEmission;
	public float intensityRate, maxIntensity;
	public float rangeRate, maxRange;

	public void IncreaseAlpha() {
		Color color = particle.startColor;
		color.a = Mathf.Min(color.a + alphaRate * Time.deltaTime, maxAlpha);
		particle.startColor = color;
	}

	public void IncreaseEmission() {
		particle.emissionRate = Mathf.Min(particle.emissionRate + emissionRate * Time.deltaTime, maxEmission);
	}

	public void IncreaseIntensity() {
		light.intensity = Mathf.Min(light.intensity + intensityRate * Time.deltaTime, maxIntensity);
	}

	public void IncreaseRange() {
		light.range = Mathf.Min(light.range + rangeRate * Time.deltaTime, maxRange);
	}
}
