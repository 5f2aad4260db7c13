/*
 * Presenter contract for a place-bound screen that exposes its backing UIPanel.
 */
using UnityEngine;
using TicToc;

public interface ScreenPanelPresenter : TicToc.Presenter, TicToc.PlacePresenter
{
    UIPanel UIPanel { get; }
}
