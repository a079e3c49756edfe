using UnityEngine;

public class HeightTransparency : MonoBehaviour {

    //used to get the colour of the object we are attaching to 
    public Renderer[] objRenderers = new Renderer[0];

    //used to get pos
    public Transform objPos;

    //target heights
    public float highHeight = 1;
    public float lowHeight = -1;

    //target colours
    public Color lowColour = Color.white;
    public Color highColour = Color.white;

    // Use this for initialization
    public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

        if (objRenderers.Length > 0 && objPos != null)
        {

            //get a value from 0-1 of the current height in relation to the height vars
            float frac = Mathf.InverseLerp(lowHeight, highHeight, objPos.position.y);

            foreach (Renderer rend in objRenderers)
            {
                if (rend != null)
                {
                    foreach (Material mat in rend.materials)  //for each material in the renderer
                    {
                        if (mat != null)
                        {
                            mat.color = Color.Lerp(lowColour, highColour, frac);  //update the color
                        }
                    }
                }
            }
        }
	}
}
