using System;
using System.Collections.Generic;

public static class TTCollectionUtils {
	public static int IndexOf<T>(T item, T[] array) {
		for(int i = 0; i < array.Length; i++){
			if(Equals(item, array[i])){
				return i;
			}
		}
		return -1;
	}

	public static bool Contains<T>(T item, T[] array) {
		return IndexOf(item, array) >= 0;
	}

	public static T[] Copy<T>(T[] array) {
		return (T[])array.Clone();
	}

	public static T[] Add<T>(T[] a, T[] b) {
		T[] result = new T[a.Length + b.Length];
		Array.Copy(a, result, a.Length);
		Array.Copy(b, 0, result, a.Length, b.Length);
		return result;
	}

	public static T[] Combine<T>(T[] a, T[] b) {
		return Add(a != null ? a : new T[0], b != null ? b : new T[0]);
	}

	public static T[] ToArray<T>(IEnumerable<T> items) {
		return new List<T>(items).ToArray();
	}
}
