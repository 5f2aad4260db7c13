/*
 * Holds the handle-selection screen's widgets as placements and exposes the objects each one
 * manages. It also deletes them all on Release.
 */
using UnityEngine;
using System.Collections; /* ienumerator */
using System.Collections.Generic; /* List<> */

using QuameVio.Lib;

public class HandleSelectionView : SongMgmtScreenViewBase
{
  public LLLabelPlacement m_descriptionLabel;
  public LLButtonPlacement[] m_suggestedHandleButtons;
  public LLTextFieldPlacement m_customHandleTextField;
  public LLButtonPlacement m_saveButton;
  public LLLabelPlacement m_checkingLabel;
  public LLSpritePlacement m_checkingCircle;
  /// <summary>
  /// Optional: Bkg and Release both allow it to be unset.
  /// </summary>
  public LLSpritePlacement m_bkg;

  private UIButton[] m_sugHandleButtons;

  public PackedSprite Bkg
  {
    get { return (m_bkg == null) ? null : m_bkg.ManagedObject; }
  }

  public SpriteText DescriptionLabel
  {
    get { return m_descriptionLabel.ManagedObject; }
  }

  public PackedSprite CheckingCircle
  {
    get { return m_checkingCircle.ManagedObject; }
  }

  public SpriteText CheckingLabel
  {
    get { return m_checkingLabel.ManagedObject; }
  }

  public UIButton SaveButton
  {
    get { return m_saveButton.ManagedObject; }
  }

  /// <summary>
  /// Reuses one array, reallocating it only when the number of placements changes. The entries are
  /// refreshed from the placements on every get, so callers always receive the current managed
  /// buttons.
  /// </summary>
  public UIButton[] SuggestedHandleButtons
  {
    get 
    {
      if ( m_sugHandleButtons == null || m_sugHandleButtons.Length != m_suggestedHandleButtons.Length )
      {
        m_sugHandleButtons = new UIButton[m_suggestedHandleButtons.Length];
      }

      for ( int i = 0; i < m_suggestedHandleButtons.Length; i++ )
      {
        m_sugHandleButtons[i] = m_suggestedHandleButtons[i].ManagedObject;
      }
      return m_sugHandleButtons;
    }
  }

  public UITextField CustomHandleTextField
  {
    get { return m_customHandleTextField.ManagedObject; }
  }

  /// <summary>
  /// Deletes every placement after the base release. The background is deleted only when one was
  /// assigned.
  /// </summary>
  public override void Release()
  {
    base.Release();
    m_descriptionLabel.Delete();
    foreach ( LLButtonPlacement sugHandleButton in m_suggestedHandleButtons )
    {
      sugHandleButton.Delete();
    }
    m_customHandleTextField.Delete();
    m_saveButton.Delete();
    m_checkingLabel.Delete();
    m_checkingCircle.Delete();
    if ( m_bkg != null )
    {
      m_bkg.Delete();
    }
  }
}
