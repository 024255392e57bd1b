// Working replacement for the camera path plug-in's path (CameraPath with its FOV list), not the plug-in itself:
// the path's points are its child objects in order, each giving a position and a rotation; a point at a given
// percent lies that share of the way along the path's length, rotations turning evenly between the points.
// The FOV list holds field-of-view keys by percent (stand-in-only: keys are added with fovList.AddPoint).
using System.Collections.Generic;
using UnityEngine;

public class CameraPath : MonoBehaviour
{
    public CameraPathFOVList fovList = new CameraPathFOVList();

    // Position and rotation at `percent` (0 = first point, 1 = last) in world space.
    public void Sample(float percent, out Vector3 position, out Quaternion rotation)
    {
        int count = transform.childCount;
        if (count == 0)
        {
            position = transform.position;
            rotation = transform.rotation;
            return;
        }
        float[] lengths = new float[count];
        for (int i = 1; i < count; i++)
            lengths[i] = lengths[i - 1] + (transform.GetChild(i).position - transform.GetChild(i - 1).position).magnitude;
        float at = Mathf.Clamp01(percent) * lengths[count - 1];
        int next = 1;
        while (next < count - 1 && lengths[next] < at)
            next++;
        if (count == 1 || lengths[count - 1] <= 0f)
            next = count - 1;
        Transform a = transform.GetChild(next == 0 ? 0 : next - 1), b = transform.GetChild(next);
        float segment = next == 0 ? 0f : lengths[next] - lengths[next - 1];
        float t = segment > 0f ? (at - lengths[next - 1]) / segment : 1f;
        position = Vector3.Lerp(a.position, b.position, t);
        rotation = Quaternion.Slerp(a.rotation, b.rotation, t);
    }
}

public class CameraPathPoint
{
    // Where the point lies along the path, 0 to 1.
    public float percent;
}

public class CameraPathFOV : CameraPathPoint
{
    public float FOV;
}

public class CameraPathPointList
{
    protected readonly List<CameraPathPoint> points = new List<CameraPathPoint>();

    public int numberOfPoints { get { return points.Count; } }

    public CameraPathPoint GetPoint(int index)
    {
        return points[index];
    }
}

public class CameraPathFOVList : CameraPathPointList
{
    public void AddPoint(float percent, float fov)
    {
        int i = 0;
        while (i < points.Count && points[i].percent <= percent)
            i++;
        points.Insert(i, new CameraPathFOV { percent = percent, FOV = fov });
    }

    // The field of view at `percent`, eased linearly between the keys around it.
    public float GetFOV(float percent)
    {
        CameraPathFOV before = (CameraPathFOV)points[0];
        foreach (CameraPathFOV key in points)
        {
            if (key.percent >= percent)
                return key.percent > before.percent ? Mathf.Lerp(before.FOV, key.FOV, (percent - before.percent) / (key.percent - before.percent)) : key.FOV;
            before = key;
        }
        return before.FOV;
    }
}
