/*
 * Each time gizmos are drawn, rebuilds a Catmull-Rom curve through the m_points transforms and
 * draws it as a green polyline.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Curves : MonoBehaviour 
{
	public Transform[] m_points;
	public IEnumerable<Vector3> m_curve;

	public void OnDrawGizmos() 
	{
		if (m_points != null)
		{
			m_curve = Interpolate.NewCatmullRom(m_points, 20, false);
			if (m_curve != null)
			{
				Gizmos.color = Color.green;
				Vector3? prev = null;

				foreach (var pos in m_curve) 
				{
					// The first point has no predecessor, so line drawing starts from the second
					// point.
					if (prev.HasValue) Gizmos.DrawLine(pos, prev.Value);
					prev = pos;
				}
			}

		}
	}
}
