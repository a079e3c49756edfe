using UnityEngine;

/// <summary>
/// Every rain droplet texture; each IndividualDrop picks one of them at random.
/// </summary>
[System.Serializable]
public class TotalDroplettTexs : MonoBehaviour {

public static Texture[] DropTex;
}
