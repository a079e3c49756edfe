/*
 * Keeps the object facing CamPointer every frame. On screens wider than 16:9 it draws empty GUI
 * boxes down both sides to pillarbox the view.
 */
using UnityEngine;

[System.Serializable]
public class CutsceneCam : MonoBehaviour
{
	public Transform CamPointer;

	public CutsceneCam()
	{
		
	}

	public virtual void Start()
	{}
	public virtual void Update()
	{
		base.transform.LookAt(this.CamPointer);
	}

	public virtual void OnGUI()
	{
		float aspect = ((float)Screen.width + 0f) / ((float)Screen.height + 0f);
		if (!(aspect <= 1.7777778f))
		{
			// Example: at 2560x1080 the aspect is 2.370 and barWidth is 0.296, so each bar is 320
			// px wide and leaves a 1920 px, 16:9 area between them.
			float barWidth = (aspect - 1.7777778f) / 2f;
			GUI.Box(new Rect(Screen.width * 0, Screen.height * 0, Screen.height * barWidth, Screen.height * 1), string.Empty);
			GUI.Box(new Rect(Screen.width * 1 - Screen.height * barWidth, Screen.height * 0, Screen.height * barWidth, Screen.height * 1), string.Empty);
		}
	}

	public virtual void Main()
	{
	}
}
