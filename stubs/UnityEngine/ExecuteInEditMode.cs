// Stand-in for the Unity engine's ExecuteInEditMode attribute.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
