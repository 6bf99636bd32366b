using UnityEngine;


public class GunScri : MonoBehaviour
{
	/// <summary>
	/// No setup; Unity builds MonoBehaviours itself.
	/// </summary>
	public GunScri()
	{
	}
	
	public void Start()
	{
		
	}
	
	// Update is called once per frame
	private void Update()
	{
	    
	}
}
