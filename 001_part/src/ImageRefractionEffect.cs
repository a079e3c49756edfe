/*
 * Camera image effect that blits each rendered frame through the base class's material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Image Refraction")]
public class ImageRefractionEffect : WeltarexImageEffectBase
{
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.BlitWithMaterial(material, source, destination);
    }
}
