/*
This script is kinda redundant, its currently unused but has shadows of what was heavy use in the developmental stages of this game.
Ignore it. its not in use.
*/
using System;
using UnityEngine;

[System.Serializable]
public class Target  {
public Transform Location;
public DestructableObject DestScript;
public string tagItem;
public string name;


}
