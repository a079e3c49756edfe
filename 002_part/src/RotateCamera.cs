/*
 * Turns the object about its up axis at 20 degrees per second.
 */
using UnityEngine;


[System.Serializable]
public class RotateCamera : MonoBehaviour {

void Start ()
{

}

void Update ()
{
    transform.Rotate(Vector3.up * Time.deltaTime * -20);
}
}
