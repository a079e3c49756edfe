/*
 * At Start, assigns mattToAdd to the renderer and starts playing MovieTex.
 */
using UnityEngine;


[System.Serializable]
public class MoveScripts : MonoBehaviour {

public MovieTexture MovieTex;
public Material mattToAdd;
public Material mattToAddMobile;

void Start()
{
gameObject.renderer.material = mattToAdd;
MovieTex.Play();

}

void Update()
{

}
}
