using System;
using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
[Serializable]
public class BombingCameraFog : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
