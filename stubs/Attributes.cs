// Stand-in for the UnityEngine attributes the scripts carry (AddComponentMenu, ExecuteInEditMode, HideInInspector, RequireComponent, SerializeField).
using System;

namespace UnityEngine
{
	/// <summary>Where the editor's component menu lists the script. Editor-only: kept, not acted on.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { this.menuName = menuName; }

		public string menuName { get; private set; }
	}

	/// <summary>Runs the script in the editor too. There is no editor here, so it changes nothing.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>Hides a field from the inspector. Editor-only.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public sealed class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The component this script needs on its GameObject. The type is kept for whoever adds
	/// components, should it want to add the required one first.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }

		public Type requiredComponent { get; private set; }
	}

	/// <summary>Marks a private field as saved with the scene. No scenes are loaded, so it is a marker only.</summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public sealed class SerializeField : Attribute
	{
	}
}
