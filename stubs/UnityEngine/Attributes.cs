// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// The engine's attributes, kept for the scripts that carry them.
using System;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class ContextMenu : Attribute {
		public ContextMenu(string name) {
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}

	/// <summary>Marks a method that NetworkView.RPC may call.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute {
	}
}
