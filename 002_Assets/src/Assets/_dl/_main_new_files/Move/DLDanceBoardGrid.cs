using UnityEngine;

/**
 * Lays a move board's gestures out in a row of cells, centred on the board.
 */
public class DLDanceBoardGrid : MonoBehaviour {
	public float m_cellSize = 3f;

	public Vector3 CellPosition(int index, int count) {
		return new Vector3((index - (count - 1) / 2f) * m_cellSize, 0f, 0f);
	}
}
