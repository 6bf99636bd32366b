/*
 * Scales design-space values to the current screen: coordinates laid out for an 800 by 480 screen
 * map to pixels, and x scales and positions get an aspect-ratio factor; it also checks the back
 * key and network reachability.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		// The * 100 / 100 cancels, so 400 on a 1600-pixel-wide screen gives 800.
		return valX / 800f * 100f / 100f * Screen.width;
	}

	public static float getY(float valY)
	{
		return valY / 480f * 100f / 100f * Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		return valX / 800f * 100f / 100f * Screen.width;
	}

	public static float percY(float valY)
	{
		return valY / 480f * 100f / 100f * Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		vect.x = vect.x * 480f / 800f * Screen.width / Screen.height;
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		// The factor (640 / 960) * width / height is 1 at an aspect of 1.5, so x shrinks on
		// narrower screens and grows on wider ones.
		float scaleX = obj.localScale.x * 640f / 960f * Screen.width / Screen.height;
		obj.localScale = new Vector3(scaleX, obj.localScale.y, obj.localScale.z);
		float posX = obj.localPosition.x * 640f / 960f * Screen.width / Screen.height;
		obj.localPosition = new Vector3(posX, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		return obj.localScale.x * 640f / 960f * Screen.width / Screen.height;
	}

	public static float getMultiObjectY(Transform obj)
	{
		return obj.localScale.y * 960f / 640f * Screen.width / Screen.height;
	}

	public static float getMultiObjPosX(float x)
	{
		return x * 640f / 960f * Screen.width / Screen.height;
	}

	public static bool isInternetConnected()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
	}
}
