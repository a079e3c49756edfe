/*
 * Pans the camera on x toward a target while keeping it inside a four-corner flight area on the
 * x–z plane. OnEnable snapshots the corners' local positions as 2D points. Each frame, Update
 * eases toward the target and measures the distance to the nearer side edge through CheckInView.
 * Within edgeSlowDistance of an edge it undoes the move and redoes it at a proportionally slower
 * rate; at or beyond the edge it cancels the move entirely.
 */
using System;
using UnityEngine;

[Serializable]
public class BombingCameraPan : MonoBehaviour
{
    public Transform target;
    public float panSpeed = 1f;
    public Transform[] safeFlightAreaCorners;
    private Vector2[] flightArea2DVectors;
    public float edgeSlowDistance = 10f;
    private Transform thisTransform;
    private GameManager gameMnger;

    public virtual void OnEnable()
    {
        if(thisTransform == null)
            thisTransform = transform;
        // Corners are read only when the component is enabled, so moving them later has no effect
        // until it is re-enabled. Anything other than four corners makes CheckInView return 100.
        flightArea2DVectors = new Vector2[safeFlightAreaCorners.Length];
        for(var i = 0; i < safeFlightAreaCorners.Length; i++)
        {
            flightArea2DVectors[i] = new Vector2(safeFlightAreaCorners[i].localPosition.x, safeFlightAreaCorners[i].localPosition.z);
        }
    }

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if(target == null || GamePaused())
            return;
        var startPosition = transform.position;
        // A lerp factor of panSpeed * deltaTime closes that fraction of the remaining gap each
        // frame.
        var x = Mathf.Lerp(transform.position.x, target.position.x, panSpeed * Time.deltaTime);
        var position = transform.position;
        position.x = x;
        transform.position = position;
        var edgeDistance = CheckInView(true);
        if(edgeDistance >= edgeSlowDistance)
            return;
        // At or past the edge, x returns to where it was at the start of this frame.
        if(edgeDistance <= 0f)
        {
            var resetX = startPosition.x;
            var resetPosition = thisTransform.position;
            resetPosition.x = resetX;
            thisTransform.position = resetPosition;
            return;
        }
        var inverseSlowDistance = 1f / edgeSlowDistance;
        // For example, edgeSlowDistance 10 and an edge value of 4 give 0.4, so the pan rate drops
        // to 40%.
        var slowFactor = inverseSlowDistance * edgeDistance;
        var restoreX = startPosition.x;
        var restorePosition = thisTransform.position;
        restorePosition.x = restoreX;
        thisTransform.position = restorePosition;
        var slowX = Mathf.Lerp(transform.position.x, target.position.x, panSpeed * slowFactor * Time.deltaTime);
        var slowPosition = transform.position;
        slowPosition.x = slowX;
        transform.position = slowPosition;
    }

    /// <summary>
    /// Returns the smaller signed value for a pair of opposite edges: the sides (corners 3–0 and
    /// 1–2) when checkSides is true, otherwise the ends (0–1 and 2–3). Each value equals the edge
    /// length times the point's perpendicular distance from that edge line. Its sign depends on the
    /// corners' winding.
    /// </summary>
    public virtual float CheckInView(bool checkSides)
    {
        var x = thisTransform.localPosition.x;
        var position = thisTransform.localPosition;
        var point = new Vector2(x, position.z);
        var distance = 100f;
        if(flightArea2DVectors.Length == 4)
        {
            if(checkSides)
            {
                distance = PointSideTest(flightArea2DVectors[3], flightArea2DVectors[0], point);
                var otherDistance = PointSideTest(flightArea2DVectors[1], flightArea2DVectors[2], point);
                if(otherDistance < distance)
                    distance = otherDistance;
            }
            else
            {
                distance = PointSideTest(flightArea2DVectors[0], flightArea2DVectors[1], point);
                var otherDistance = PointSideTest(flightArea2DVectors[2], flightArea2DVectors[3], point);
                if(otherDistance < distance)
                    distance = otherDistance;
            }
        }
        return distance;
    }

    /// <summary>
    /// Callers pass two corners first and the camera point last; the result is the cross product of
    /// (p2 − p1) and (p2 − testPoint).
    /// </summary>
    private float PointSideTest(Vector2 testPoint, Vector2 p1, Vector2 p2)
    {
        var edge = new Vector2(p2.x - p1.x, p2.y - p1.y);
        var toTest = new Vector2(p2.x - testPoint.x, p2.y - testPoint.y);
        return CrossProd(edge, toTest);
    }

    private float CrossProd(Vector2 p1, Vector2 p2)
    {
        return p1.x * p2.y - p1.y * p2.x;
    }

    /// <summary>
    /// Fetches GameManager lazily and reports paused until one is found.
    /// </summary>
    private bool GamePaused()
    {
        bool result;
        if(gameMnger != null)
            result = gameMnger.GetPaused();
        else
        {
            gameMnger = GameManager.GetInstance();
            result = true;
        }
        return result;
    }
}
