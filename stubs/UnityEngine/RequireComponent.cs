// Stand-in for the Unity engine's RequireComponent attribute: AddComponent adds the required component first.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type Type;

		public RequireComponent(Type requiredComponent) { Type = requiredComponent; }
	}
}
