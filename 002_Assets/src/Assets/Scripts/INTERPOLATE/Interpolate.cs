using UnityEngine;
using System.Collections.Generic;

/**
 * Interpolation between points (after the Unify community wiki's Interpolate script): a Catmull-Rom
 * spline through the points, each segment cut into slices + 1 steps.
 */
public static class Interpolate
{
	public static IEnumerable<Vector3> NewCatmullRom(Transform[] nodes, int slices, bool loop)
	{
		Vector3[] points = new Vector3[nodes.Length];
		for (int i = 0; i < nodes.Length; i++)
		{
			points[i] = nodes[i].position;
		}
		return NewCatmullRom(points, slices, loop);
	}

	public static IEnumerable<Vector3> NewCatmullRom(Vector3[] points, int slices, bool loop)
	{
		if (points.Length < 2)
		{
			yield break;
		}
		yield return points[0];
		int last = points.Length - 1;
		int segments = loop ? points.Length : last;
		for (int current = 0; current < segments; current++)
		{
			int previous = current == 0 ? (loop ? last : current) : current - 1;
			int end = current == last ? 0 : current + 1;
			int next = end == last ? (loop ? 0 : end) : end + 1;
			int stepCount = slices + 1;
			for (int step = 1; step <= stepCount; step++)
			{
				yield return CatmullRom(points[previous], points[current], points[end], points[next], (float)step / stepCount);
			}
		}
	}

	static Vector3 CatmullRom(Vector3 previous, Vector3 start, Vector3 end, Vector3 next, float t)
	{
		float t2 = t * t;
		float t3 = t2 * t;
		return previous * (-0.5f * t3 + t2 - 0.5f * t) +
			start * (1.5f * t3 - 2.5f * t2 + 1f) +
			end * (-1.5f * t3 + 2f * t2 + 0.5f * t) +
			next * (0.5f * t3 - 0.5f * t2);
	}
}
