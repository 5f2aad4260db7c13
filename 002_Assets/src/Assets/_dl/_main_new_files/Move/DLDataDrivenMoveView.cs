using UnityEngine;

/**
 * A move board (with its presenter, a DLDataDrivenMovePresenter): the move's name, its countdown, the input
 * area over it, and a gesture view per gesture of its move definition (named after the move and the
 * gesture's number), laid out on its grid.
 */
public class DLDataDrivenMoveView : ActivatableView, DLMoveView {
	public DLEZGestureInputAreaPlacement m_gestureInputArea;
	public DLDanceBoardGrid m_danceBoardGrid;
	public DLBeatText m_moveLabel;
	public DLBeatText m_countdownLabel;

	private DLGestureView[] m_gestures;

	public DLMovePresenter MovePresenter {
		get { return Presenter as DLMovePresenter; }
	}

	public DLGestureInputArea GestureInputArea {
		get { return m_gestureInputArea.ManagedObject; }
	}

	public DLDanceBoardGrid DanceBoardGrid {
		get { return m_danceBoardGrid; }
	}

	public DLGestureView[] Gestures {
		get { return m_gestures; }
	}

	public DLBeatText MoveLabel {
		get { return m_moveLabel; }
	}

	public DLBeatText CountdownLabel {
		get { return m_countdownLabel; }
	}

	public void ConfigureWith(DLDataDrivenMoveDTO move, SpritePool spritePool) {
		m_gestures = new DLGestureView[move.Gestures.Length];
		for (int i = 0; i < m_gestures.Length; i++) {
			GameObject g = new GameObject(move.MoveId + "-" + i);
			g.transform.parent = transform;
			g.transform.localPosition = m_danceBoardGrid.CellPosition(i, m_gestures.Length);
			if (move.Gestures[i].GestureType == DLGestureType.SWIPE.ToString()) {
				DLSwipeGestureView swipe = g.AddComponent<DLSwipeGestureView>();
				swipe.SetArrowFactory(spritePool);
				m_gestures[i] = swipe;
			} else {
				DLTapGestureView tap = g.AddComponent<DLTapGestureView>();
				tap.SetTapFactory(spritePool);
				m_gestures[i] = tap;
			}
		}
	}

	public override void Delete() {
		Destroy(gameObject);
	}
}
