/*
 * Declares a BaseAction subclass that adds no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class MobileTakeStartTakeOffAction : BaseAction {
}
