/*
 * Serializable enum of five task states for loading and deleting.
 */
using System;

[Serializable]
public enum TaskStates{
		Load,
		Delete,
		Nether,
		Deleting,
		Starting,
}
