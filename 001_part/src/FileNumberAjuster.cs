/*
 * On start, moves a numbered run of files from originalPath to targetPath, raising each number by
 * incrementIDBy.
 */
using UnityEngine;
using System.IO;

public class FileNumberAjuster : MonoBehaviour {

	public string originalPath = string.Empty;
	public string targetPath = string.Empty;
	public string fileIDShort = string.Empty;
	public string fileExtention = ".wav";
	public int incrementIDBy = 5;

	public int startNumber = 80;
	public int endNumber = 80;

	void Start() {
		// startNumber is included and endNumber is not, so the equal defaults move nothing;
		// File.Move throws if a source is missing or a target already exists.
		for (int i = startNumber; i < endNumber; i++) {
			File.Move(originalPath + fileIDShort + i.ToString() + fileExtention, targetPath + fileIDShort + (i + incrementIDBy).ToString() + fileExtention);
		}
	}

	void Update() {
	}
}
