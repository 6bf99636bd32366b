/*
 * Receives an animation event with an index; the handler has no body.
 */
using UnityEngine;

public class WeaponAnimationScript : MonoBehaviour
{
	private FPS deer;

	private void Start()
	{
	}

	public void DeerAnimationEvent(int animIndex)
	{
	}
}
