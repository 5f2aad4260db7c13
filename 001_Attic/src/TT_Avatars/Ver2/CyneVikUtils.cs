using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Helpers of the avatar code: files and components.
/// </summary>
public static class CyneVikUtils
{
	/// <summary>
	/// The file:// URL that WWW loads the file from.
	/// </summary>
	public static string FileToUrl(FileInfo file)
	{
		return TTUtils.FileToUrl(file);
	}

	/// <summary>
	/// Writes the bytes to the file, making its folder if needed.
	/// </summary>
	public static void WriteBinary(FileInfo file, byte[] bytes)
	{
		file.Directory.Create();
		File.WriteAllBytes(file.FullName, bytes);
	}

	/// <summary>
	/// The components of the transform's GameObject that are T (an interface).
	/// </summary>
	public static T[] GetComponents<T>(Transform transform)
	{
		List<T> components = new List<T>();
		foreach(Component c in transform.GetComponents(typeof(T))){
			components.Add((T)(object)c);
		}
		return components.ToArray();
	}

	/// <summary>
	/// The first component that is T (an interface) on the transform's GameObject or its children.
	/// </summary>
	public static T GetComponentInChildren<T>(Transform transform) where T : class
	{
		return transform.GetComponentInChildren(typeof(T)) as T;
	}
}
