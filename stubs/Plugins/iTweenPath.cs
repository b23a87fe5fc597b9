// Stand-in for iTween's path editor component iTweenPath, for running the game's scripts without Unity.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
    static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>(System.StringComparer.OrdinalIgnoreCase);

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable() {
        paths[pathName] = this;
    }

    void OnDisable() {
        if (paths.ContainsKey(pathName) && paths[pathName] == this) paths.Remove(pathName);
    }

    // The nodes of the enabled path with that name, or null (logged) when there is none.
    public static Vector3[] GetPath(string requestedName) {
        iTweenPath path;
        if (paths.TryGetValue(requestedName, out path) && path != null) return path.nodes.ToArray();
        Debug.Log("No path with that name exists! Are you sure you wrote it correctly?");
        return null;
    }
}
