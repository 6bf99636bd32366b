/*
 * Spins its object one degree per frame around the world Y axis.
 */
using UnityEngine;

public class WeaponRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(0f, 1f, 0f, Space.World);
	}
}
