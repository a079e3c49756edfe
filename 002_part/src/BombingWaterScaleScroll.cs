/*
 * Scrolls the main and bump texture offsets of every material on the renderer by scrollSpeed per
 * second, keeping both layers aligned.
 */
using UnityEngine;

public class BombingWaterScaleScroll : MonoBehaviour {

    public Vector2 scrollSpeed = new Vector2(0.1F, 0.1F);

    private Vector2 offset = new Vector2(0.0F, 0.0F);

	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
        // The offset grows without limit; at the default 0.1 per second it reaches (1,1) after 10
        // seconds.
        offset += scrollSpeed * Time.deltaTime;

        if (renderer != null)
        {
            for (int i = 0; i < renderer.materials.Length; i++)
            {
                renderer.materials[i].SetTextureOffset("_MainTex", offset);
                renderer.materials[i].SetTextureOffset("_BumpMap", offset);
            }
        }
    }
}
