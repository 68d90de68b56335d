// Engine stand-in: not the engine, plain own code that lets this project's scripts run here.
// The engine's attributes, kept for the scripts that carry them.
using System;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class ContextMenu : Attribute {
		public readonly string menuItem;

		public ContextMenu(string name) {
			menuItem = name;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type m_Type0;

		public RequireComponent(Type requiredComponent) {
			m_Type0 = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	/// <summary>Marks a method that NetworkView.RPC may call.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute {
	}
}
