/*
 * Presents one recent location in a list cell. Long names are wrapped at their first separator.
 * Clicking the cell makes that location current and navigates to the location screen.
 */
using UnityEngine;

public class RecentLocationCellPresenter : MBGenericViewComponentPresenter<TWLocationInfo, RecentLocationCellView> {

    /// <summary>
    /// Wrap threshold in characters; 0 or less turns wrapping off.
    /// </summary>
    public int m_lineBreakAtChars = 30;

    public override void Bind()
    {
        m_view.CellViewBkg.Button.SetValueChangedDelegate(OnCellClick);
    }

    public override void Go()
    {
        string str = Model.ToDefaultDisplayString();
        // Example with the threshold of 30: a 38-character "Springfield / Illinois / United
        // States" becomes "Springfield /" plus a newline and "Illinois / United States". Only the
        // first " / " is replaced.
        if (m_lineBreakAtChars > 0 && str.Length > m_lineBreakAtChars)
        {
            str = TWUtils.ReplaceFirst(str, " / ", " /\n");
        }
        
        m_view.LocationLabel.Text = str;
    }

    public override void Unbind()
    {
        m_view.CellViewBkg.Button.SetValueChangedDelegate(null);
    }

    private void OnCellClick(IUIObject obj)
    {
        // The second argument to UpdateLocation is true.
        ServiceLocator.Get.GetService<CurrentLocationModel>().UpdateLocation(Model, true);
        ServiceLocator.Get.GetService<AppController>().GoToPlace(LocationScreen.PLACE);
    }
}
