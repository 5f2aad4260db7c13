using UnityEngine;
using TicToc;

public interface ScreenPanelPresenter : Presenter, PlacePresenter
{
    UIPanel UIPanel { get; }
}
