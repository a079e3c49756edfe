/*
 * Holds one static rank string read through the class name; Start, Update and Main are empty.
 */
using UnityEngine;
using System;

[Serializable]
public class Translations : MonoBehaviour
{
    [NonSerialized]
    public static string Rank0 = "Second Leuitenant";

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
