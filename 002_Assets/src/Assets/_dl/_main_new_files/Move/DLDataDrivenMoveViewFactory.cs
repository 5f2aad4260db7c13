using System.Collections.Generic;
using UnityEngine;

/**
 * Makes the move boards of the song's move definitions from the board prefab, as children of its object,
 * their sprites from the sprite pool. A deleted board is destroyed: none are kept for reuse.
 */
public class DLDataDrivenMoveViewFactory : MonoBehaviour, DLMoveViewFactory {
	public DLDataDrivenMoveView m_moveBoardPrefab;
	public SpritePool m_spritePool;

	private Dictionary<string, DLDataDrivenMoveDTO> m_moves = new Dictionary<string, DLDataDrivenMoveDTO>();

	public void ConfigureWith(DLSongGamePlayData songData) {
		m_moves.Clear();
		foreach (DLDataDrivenMoveDTO move in songData.MoveDefinitions) {
			m_moves[move.MoveId] = move;
		}
	}

	public DLMoveView GetMove(string moveId) {
		DLDataDrivenMoveDTO move;
		if (!m_moves.TryGetValue(moveId, out move)) {
			return null;
		}
		DLDataDrivenMoveView view = (DLDataDrivenMoveView)Instantiate(m_moveBoardPrefab);
		view.name = moveId;
		view.transform.parent = transform;
		view.gameObject.SetActive(true);
		view.ConfigureWith(move, m_spritePool);
		return view;
	}

	public DLMovePresenter DeleteMove(DLMovePresenter p) {
		if (p != null) {
			p.UnbindAndDelete();
		}
		return null;
	}

	public void DeleteMovePool() {
		// no pool: boards are destroyed as they are deleted
	}
}
