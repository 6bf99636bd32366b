// Stands in for iTweenPath, the outside path-holder script that works with iTween: a small working
// replacement with only what the game uses, a list of nodes and the static look-up by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {

	/// <summary>The path's points, in order.</summary>
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>
	/// The nodes of the iTweenPath on the active object with that name, or null (with an error
	/// logged) when there is no such object or it has no iTweenPath.
	/// </summary>
	public static Vector3[] GetPath(string name) {
		GameObject holder = GameObject.Find(name);
		iTweenPath path = holder != null ? holder.GetComponent<iTweenPath>() : null;
		if (path == null) {
			Debug.LogError("iTweenPath: no path named " + name);
			return null;
		}
		return path.nodes != null ? path.nodes.ToArray() : new Vector3[0];
	}
}
