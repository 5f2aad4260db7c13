/*
 * Fills a plain modal alert with the localized title and message explaining song stars, leaving
 * the base alert's buttons as they are.
 */
using UnityEngine;

public class WhatAreSongStarsAlertPresenter : GenericModalAlertPopupPresenter<
    DefaultModel,
    MBModalAlertPopupView>
{
	
    private static string LS_TITLE = "SSGameStarsAlertTitle";
    private static string LS_MSG = "SSGameStarsAlertMessage";
    
    #region Override whats markup for each of the color and trans alerts
    
	protected override void SetupAlert()
	{
		this.m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		this.m_view.MessageLabel.Text = LStr.Get(LS_MSG);
	}
	#endregion
}
