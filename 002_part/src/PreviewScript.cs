/*
 * Each left mouse press toggles between showing the rain object and the snow object.
 */
using UnityEngine;


[System.Serializable]
public class PreviewScript : MonoBehaviour {

public GameObject rainPrefab;
public GameObject snowPrefab;
public bool rainActive = true;
public bool snowActive = false;

void Update ()
{
if(Input.GetMouseButtonDown (0))
{if(rainActive)
{
rainActive = false;
rainPrefab.SetActive(false);
snowActive = true;
snowPrefab.SetActive(true);
}

else
{
// This branch runs whenever rain is off, so snowActive is only kept in step and never read.
snowActive = false;
snowPrefab.SetActive(false);
rainActive = true;
rainPrefab.SetActive(true);
}
}
}
}
