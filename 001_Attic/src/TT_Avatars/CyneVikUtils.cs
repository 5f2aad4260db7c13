using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class CyneVikUtils {
    public static string FileToUrl(FileInfo file) {
        return TTUtils.FileToUrl(file);
    }

    public static void WriteBinary(FileInfo file, byte[] bytes) {
        file.Directory.Create();
        File.WriteAllBytes(file.FullName, bytes);
    }

    public static T[] GetComponents<T>(Transform transform) {
        List<T> components = new List<T>();
        foreach(Component c in transform.GetComponents(typeof(T))){
            components.Add((T)(object)c);
        }
        return components.ToArray();
    }

    public static T GetComponentInChildren<T>(Transform transform) where T : class {
        return transform.GetComponentInChildren(typeof(T)) as T;
    }
}
