/*
 * Shared base for camera image effects that holds their material and turns itself off where image
 * effects are unsupported.
 */
using UnityEngine;


[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class WeltarexImageEffectBase : MonoBehaviour
{
    public Material material;

    protected void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
    }
}
