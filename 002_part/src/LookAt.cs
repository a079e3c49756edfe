/*
 * Turns the object toward CamPointer each frame and, when the screen is wider than 16:9, covers
 * the extra width with two empty GUI boxes.
 */
using UnityEngine;

[System.Serializable]
public class LookAt : MonoBehaviour
{
	public Transform CamPointer;

	public LookAt()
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
			// barWidth is in screen heights per side. At 2560x1080 it is 0.296, so each box is 320
			// px and the middle 1920 px stays clear.
			float barWidth = (aspect - 1.7777778f) / 2f;
			GUI.Box(new Rect(Screen.width * 0, Screen.height * 0, Screen.height * barWidth, Screen.height * 1), string.Empty);
			GUI.Box(new Rect(Screen.width * 1 - Screen.height * barWidth, Screen.height * 0, Screen.height * barWidth, Screen.height * 1), string.Empty);
		}
	}

	public virtual void Main()
	{
	}
}
