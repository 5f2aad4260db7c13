/*
 * Runs the end-of-song score tally. ShowScreen(true) enters menu mode and starts a coroutine that
 * waits out the avatar's finale animation. It then counts up score, cred and highest level in turn
 * before revealing Continue. Continue tears the screen down, shows a loader and dispatches the
 * ad-preparation notification, then the song-complete one. Go resets the one-shot click flag and
 * hides the loader sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DLScoreTallyPresenter : MBGenericViewComponentPresenter<DLGamePlayModel, DLScoreTallyView> {
	
	/// <summary>
	/// Guards Continue so its notifications go out only once per Go.
	/// </summary>
	private bool m_continueClicked;
	
	public override void Go() {
		m_continueClicked = false;
		
		m_view.BlackScreen.Hide(true);
		m_view.LoadingCircle.Hide(true);
	}
	
	public override void Bind() {
	}
	
	public override void Unbind() {
		StopAllCoroutines();
		
		ShowScreen(false);
		
		m_view.ContinueButton.SetValueChangedDelegate(null);
		m_view.CrowdAudio.Stop();
		m_view.TallyAudio.Stop();
		
		m_view.Release();		
	}
	

	public void ShowScreen(bool tf) {
		if (tf) {
			DLUIManager.MenuMode();
			StartCoroutine(DoShowTally());
		} else {
			DLUIManager.GamePlayMode();
			View.Release();
		}
	}

	IEnumerator DoShowTally() {
		View.Bkg.Hide(true);
		m_view.CrowdAudio.Play();
		
		CyneVikModel avatarModel = ServiceLocator.Get.GetService<CyneVikModel>();
		avatarModel.AnimModel.PlayAnim("Finale", 1f, 0.4f);
		// One frame passes before the clip name is first polled.
		yield return new WaitForEndOfFrame();
		while(avatarModel.AnimModel.ClipName == "Finale") {
			yield return new WaitForEndOfFrame();
		}
		
		View.Bkg.Hide(false);

		m_view.ContinueButton.SetValueChangedDelegate(OnContinueButtonClicked);
		m_view.ContinueButton.Text = "Continue";
		m_view.ContinueButton.Hide(true);
		
		m_view.ScoreLabel.Text = "Score:";
		yield return StartCoroutine(TallyField(m_view.ScoreVal, Model.Score, 2.0f));
		m_view.CredLabel.Text = "Cred:";
		yield return StartCoroutine(TallyField(m_view.CredVal, Model.ScoreModel.CredAwarded, 2.0f));
		m_view.LevelLabel.Text = "Highest Level:";
		yield return StartCoroutine(CountField(m_view.LevelVal, Model.ScoreModel.HighestLevel, Model.ScoreModel.HighestLevel / 2.0f));
		
		m_view.ContinueButton.Hide(false);
	}		
	
	IEnumerator TallyField(SpriteText field, int toVal, float dur) {
		float endTime = Time.time + dur;
		m_view.TallyAudio.Play();
		while(Time.time < endTime) {
			// Counts up linearly by elapsed fraction. With dur 2 and toVal 1000, 1.5 s remain
			// after half a second, giving (1 - 0.75) * 1000 = 250.
			int val = Mathf.RoundToInt((1.0f - (endTime - Time.time) / dur) * toVal);
			field.Text = val.ToString();
			yield return new WaitForEndOfFrame();
		}
		field.Text = toVal.ToString();
		m_view.TallyAudio.Stop();
	}
	
	IEnumerator CountField(SpriteText field, int toVal, float dur) {
		// Steps up one per tick. With the caller's dur of toVal / 2, each wait is 0.5 s, so level
		// 6 takes 3 s. A toVal of 0 or less skips the loop and just shows the value.
		for(int i = 1; i <= toVal; i++) {
			m_view.CountAudio.Play();
			field.Text = i.ToString();
			yield return new WaitForSeconds(dur / toVal);
		}
		field.Text = toVal.ToString();
	}
	
	void OnContinueButtonClicked(IUIObject o) {
		if (m_continueClicked) { return; }
		m_continueClicked = true;
		
		ShowScreen(false);
		m_view.CrowdAudio.Stop();
		
		// loader
		m_view.BlackScreen.Hide(false);
		m_view.LoadingCircle.Hide(false);
		m_view.LoadingCircle.PlayAnim(0);
		
		NotificationBus.Get.Dispatch<GamePlayNotifications>(GamePlayNotifications.SONG_PREPARE_ADS);
		NotificationBus.Get.Dispatch<GamePlayNotifications>(GamePlayNotifications.SONG_COMPLETE);
	}
	
	IEnumerator WaitAndShowContinueButton(float secs) {
		yield return new WaitForSeconds(secs);
	}
	
}
