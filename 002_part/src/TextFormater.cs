/*
 * Word-wraps a string into a TextMesh so that lines fit within the x distance between two points.
 * After each space-separated word is appended, it measures the renderer bounds; on overflow it
 * moves that word to a new line.
 */
using UnityEngine;
using System;

[Serializable]
public class TextFormater : MonoBehaviour {
	public static void FitTextWithinWidth(string inputText,TextMesh targetTextMesh,Transform leftPoint,Transform rightPoint){
		if(targetTextMesh == null ||leftPoint==null ||rightPoint == null) return;
		if(targetTextMesh.renderer == null) return;
		
		string[] wordArray = inputText.Split(new char[] {' '});
		float maxWidth = Vector2.Distance(new Vector2(leftPoint.position.x,0),new Vector2(rightPoint.position.x,0));
		targetTextMesh.text = string.Empty;
		for(int i=0; i<wordArray.Length; i++)
		{
			string storeString = targetTextMesh.text;
			targetTextMesh.text = targetTextMesh.text + " " + wordArray[i];
			if(targetTextMesh.renderer.bounds.size.x > maxWidth)
			{
				targetTextMesh.text = storeString + "\n" + wordArray[i];
			}
		}
	}
}
