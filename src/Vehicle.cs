/*
 * Counts hits; DoDamage returns true only on exactly the fifth call.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
	private int damage;

	private void Start()
	{
	}

	public bool DoDamage()
	{
		damage++;
		if (damage == 5)
		{
			return true;
		}
		return false;
	}

	private void Update()
	{
	}
}
