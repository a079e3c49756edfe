/*
 * Feeds world movement into the "WaveSpeed" shader vector, scaled so that moving one renderer
 * length shifts the value by scrollAjust.
 */
using UnityEngine;

public class SeaScroll : MonoBehaviour {

    public Renderer objRenderer;
    public float scrollAjust = 0.5f;//speed (if any) relative to world move speed
    private float currScrollPos;
    private GameManager gameManager;
    float step;

    // Use this for initialization
    public virtual void Start () {
        // The inverse of the renderer's depth, so a depth of 50 gives 0.02; objRenderer must be
        // assigned before Start.
        step = 1 / objRenderer.bounds.size.z;
	}
	
	// Update is called once per frame
	public virtual void Update () {
        // Returns false when no manager is found, and the null check below then skips the update.
        if (CheckPause())
            return;



        if (gameManager != null && objRenderer != null)
        {

            // With world movement 1, step 0.02 and adjust 0.5, the value falls by 0.01 per frame.
            currScrollPos -= step * gameManager.GetWorldMovement() * scrollAjust;
            objRenderer.material.SetVector("WaveSpeed", new Vector4(0, currScrollPos, 0, currScrollPos));
        }

	}


    private bool CheckPause()
    {
        if (gameManager == null)
        {
            gameManager = GameManager.GetInstance();
            if (gameManager == null)
                return false;
        }

        return gameManager.GetPaused();
    }
}
