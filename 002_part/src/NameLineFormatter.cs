/*
 * Keeps a label row laid out in the editor and while playing. The line quad's x scale is set to
 * fill the gap between the label and the anchor, and the data text is placed just right of the
 * label.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class NameLineFormatter : MonoBehaviour
{
	public TextMesh lableText;
	
	public Transform dataText;
	public Transform lineQuad;
	public Transform quadAncher;
	
	private string lastLableText = string.Empty;
	
	public virtual void Start()
	{
		UpdateLayout();
	}
	
	public virtual void Update()
	{
		if ( lableText != null && lableText.text != lastLableText )
		{
			UpdateLayout();
			lastLableText = lableText.text;
		}
	}
	
	private void UpdateLayout()
	{
		if ( lableText == null || lineQuad == null || quadAncher == null || dataText == null )
		{
			return;
		}
		
		var lengthToAncher = Vector2.Distance( new Vector2( lableText.transform.position.x, 0), new Vector2( quadAncher.position.x, 0));
		var textWidth = lableText.renderer.bounds.size.x;
		
		// A label at x 0, an anchor at x 200 and a text 50 wide give a line x scale of 150.
		var lineSize = lengthToAncher - textWidth;
		var targetScale = lineQuad.localScale;
		targetScale.x = lineSize;
		lineQuad.localScale = targetScale;
		
		// The right edge of the label's bounds plus 10 units.
		var newDataPos = lableText.renderer.bounds.center.x + lableText.renderer.bounds.extents.x + 10;
		
		var dataPosition = dataText.position;
		dataPosition.x = newDataPos;
		dataText.position = dataPosition;
	}
}
