/*
 * Sets the shared material's render queue to renderDepth every frame, in edit mode too.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class SetDepth : MonoBehaviour {

public int renderDepth = 2000;

void Start ()
{

}

void Update ()
{
Material mat = renderer.sharedMaterial;
 if (mat != null)
  mat.renderQueue = renderDepth;
}
}
