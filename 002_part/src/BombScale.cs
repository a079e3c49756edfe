/*
 * Scales a bomb with its height: the scale runs from startScale * endScaleScaler at y = 0 up to
 * startScale at the starting height. Scale is captured and set while the object is detached from
 * its parent, so it acts as a world-space scale; reattaching keeps that world size.
 */
using System;
using UnityEngine;

[Serializable]
public class BombScale : MonoBehaviour
{
    public float endScaleScaler = 1f;
    private float startHeight;
    private Vector3 startScale = new Vector3();
    private float lastHeight;

    // Use this for initialization
    public virtual void Start()
    {
        lastHeight = startHeight = transform.position.y;
        var parent = transform.parent;
        transform.parent = null;
        startScale = transform.localScale;
        transform.parent = parent;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Recomputes only when the height has changed since the last update.
        if(lastHeight != transform.position.y)
        {
            var inverseHeight = 1f / startHeight;
            // t = y / startHeight. With endScaleScaler 0.5, half the start height gives 0.75 of
            // the start scale. Vector3.Lerp clamps t, so heights above the start keep the start
            // scale.
            var t = transform.position.y * inverseHeight;
            var parent = transform.parent;
            transform.parent = null;
            transform.localScale = Vector3.Lerp(startScale * endScaleScaler, startScale, t);
            transform.parent = parent;
            lastHeight = transform.position.y;
        }
    }
}
