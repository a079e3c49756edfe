// Stand-in for the image effect scripts of Unity's Standard Assets that the game names: the
// Bloom camera effect and the ImageEffects helper. Nothing is rendered: Bloom keeps its
// intensity, and BlitWithMaterial does nothing.
using UnityEngine;

public class Bloom : MonoBehaviour
{
	public float bloomIntensity;
}

public static class ImageEffects
{
	/// <summary>Would draw source through the material into dest; nothing is rendered here.</summary>
	public static void BlitWithMaterial(Material material, RenderTexture source, RenderTexture dest) { }
}
