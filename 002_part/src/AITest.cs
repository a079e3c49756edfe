/*
 * Empty MonoBehaviour: its Start and Update hooks do nothing.
 */
using UnityEngine;


[System.Serializable]
public class AITest : MonoBehaviour {

void Start ()
{

}

void Update ()
{

}
}
