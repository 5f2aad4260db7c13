using System;
using UnityEngine;

/**
 * Drives a move board: starts its gesture presenters on the move's gestures, keeps the move's time
 * going, and sends the touches on the board (active moves only) to the gestures they hit.
 */
public class DLDataDrivenMovePresenter : MBGenericViewComponentPresenter<DLMoveModel, DLDataDrivenMoveView>, DLMovePresenter {
	public Vector3 m_onDeckOffset = new Vector3(0f, -4f, 0f);

	public event EventHandler PlayerTouchedMove;

	public int GestureLayer { get; set; }

	public DLMovePresenterScreenPosition ScreenPos {
		get { return Model.MoveState == DLMoveState.ACTIVE ? DLMovePresenterScreenPosition.ACTIVE : DLMovePresenterScreenPosition.ON_DECK; }
	}

	public DLMoveModel MoveModel {
		get { return Model; }
	}

	public DLMoveView MoveView {
		get { return View; }
	}

	public void InitWith(DLMoveModel model) {
		Reset();
		GoWith(model);
	}

	public override void Bind() {
		View.GestureInputArea.GestureStarted += OnGestureStarted;
		View.GestureInputArea.GestureCompleted += OnGestureCompleted;
	}

	public override void Go() {
		DLGestureView[] gestures = View.Gestures;
		for (int i = 0; i < gestures.Length; i++) {
			gestures[i].InitGestureView();
			DLGesturePresenter p = gestures[i].GesturePresenter;
			p.GestureLayer = GestureLayer;
			p.Reset();
			if (p is DLSwipeGesturePresenter) {
				((DLSwipeGesturePresenter)p).GoWith((DLSwipeGestureModel)Model.Gestures[i]);
			} else {
				((DLTapGesturePresenter)p).GoWith((DLTapGestureModel)Model.Gestures[i]);
			}
		}
		View.MoveLabel.SetText(Model.MoveName);
		UpdateForTime();
	}

	public void UpdateForTime() {
		Model.UpdateMove();
		bool active = ScreenPos == DLMovePresenterScreenPosition.ACTIVE;
		transform.localPosition = active ? Vector3.zero : m_onDeckOffset;
		View.GestureInputArea.InputEnabled = active;
		foreach (DLGestureView g in View.Gestures) {
			g.GesturePresenter.UpdateDisplay();
		}
		View.MoveLabel.DisplayAtPctOff(Model.BeatPctOff);
		int countdown = Model.CountdownCount;
		View.CountdownLabel.SetText(countdown.ToString());
		View.CountdownLabel.Hide(countdown == 0);
	}

	public override void Unbind() {
		View.GestureInputArea.GestureStarted -= OnGestureStarted;
		View.GestureInputArea.GestureCompleted -= OnGestureCompleted;
		View.GestureInputArea.InputEnabled = false;
		foreach (DLGestureView g in View.Gestures) {
			g.GesturePresenter.Unbind();
		}
	}

	public void UnbindAndDelete() {
		Unbind();
		foreach (DLGestureView g in View.Gestures) {
			g.DeleteGestureView();
		}
		View.Delete();
	}

	private void OnGestureStarted(object sender, DLGestureEventArgs args) {
		args.Gesture.GestureUpdated += OnGestureUpdated;
		OnGestureUpdated(sender, args);
	}

	private void OnGestureCompleted(object sender, DLGestureEventArgs args) {
		args.Gesture.GestureUpdated -= OnGestureUpdated;
	}

	private void OnGestureUpdated(object sender, DLGestureEventArgs args) {
		if (PlayerTouchedMove != null) {
			PlayerTouchedMove(this, EventArgs.Empty);
		}
		foreach (RaycastHit hit in args.Gesture.RaycastAll(1 << GestureLayer)) {
			DLGesturePresenter g = GestureFor(hit);
			if (g != null) {
				g.OnGestureInput(args.Gesture);
			}
		}
	}

	// the gesture of this board whose collider (a child of the gesture) was hit
	private DLGesturePresenter GestureFor(RaycastHit hit) {
		foreach (DLGestureView g in View.Gestures) {
			if (hit.transform.parent == g.transform) {
				return g.GesturePresenter;
			}
		}
		return null;
	}
}
