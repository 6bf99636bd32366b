/*
 * Turns on the player weapon chosen in GameConstants and hands it the look limits.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour 
{
    public GameObject[] playerWeaponsArray;
    public float Limit_MinX  = 190f;
    public float Limit_MaxX = 359f;
    public float Limit_MinY = -80f;
    public float Limit_MaxY = 70;


	// Use this for initialization
	void Start () 
    {
        string selectedWeaponName = GameConstants.SelectedWeaponName.ToString();

        // Weapons match by GameObject name against the selected weapon's text; only the first
        // match is activated and given the limits, and the other weapons are left untouched.
        for (int macIndex = 0; macIndex < playerWeaponsArray.Length; macIndex++ )
        {
                if (selectedWeaponName == playerWeaponsArray[macIndex].name)
                {
                playerWeaponsArray[macIndex].SetActive(true);

                //ASSIGNING LIMITS ALSO
                playerWeaponsArray[macIndex].GetComponent<FPS>().SetPlayerLimits(Limit_MinX, Limit_MaxX, Limit_MinY, Limit_MaxY);
                break;
                }
        }
	}
}
