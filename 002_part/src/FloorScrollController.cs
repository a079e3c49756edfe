/*
 * Scrolls the floor material's main texture vertically on each unpaused frame at the game
 * manager's scroll speed.
 */
using UnityEngine;

[System.Serializable]
public class FloorScrollController : MonoBehaviour {
	public Renderer floorRenderer;
	private float currentScrollPos;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(GameManager.GetInstance() != null && GameManager.GetInstance().GetPaused() == true)
			return;
		// Until a renderer is assigned, a frame only caches this object's renderer, and scrolling
		// starts on the next frame.
		if(floorRenderer == null)
			floorRenderer = renderer;
		else
		{
			currentScrollPos+= GameManager.GetInstance().GetScrollSpeed() * Time.deltaTime;
			
			// The offset is kept within about -1 to 1 so it stays small; with a repeating texture,
			// 1.03 and 0.03 look the same.
			if(currentScrollPos >1)
				currentScrollPos--;
			else if(currentScrollPos < -1)
				currentScrollPos++;
			floorRenderer.material.SetTextureOffset("_MainTex", new Vector2(0,currentScrollPos));
		}
	}
}
