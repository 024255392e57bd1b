// Working replacement for iTweenPath2 (the iTween path component the code uses), not the plug-in itself: a named
// camera path kept in iTweenPath2.paths by its pathId while it is enabled. Its nodes are its child objects in
// order; camEnd is the camera that holds the pose the path ends in.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath2 : MonoBehaviour
{
    public static readonly Dictionary<int, iTweenPath2> paths = new Dictionary<int, iTweenPath2>();

    public int pathId;
    public Camera camEnd;

    void OnEnable()
    {
        paths[pathId] = this;
    }

    void OnDisable()
    {
        if (paths.TryGetValue(pathId, out iTweenPath2 p) && p == this)
            paths.Remove(pathId);
    }

    // The nodes' positions, in the path object's own space when local, else in world space.
    public Vector3[] GetNodes(bool local)
    {
        Vector3[] nodes = new Vector3[transform.childCount];
        for (int i = 0; i < nodes.Length; i++)
            nodes[i] = local ? transform.GetChild(i).localPosition : transform.GetChild(i).position;
        return nodes;
    }
}
