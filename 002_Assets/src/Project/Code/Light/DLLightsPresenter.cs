/*
 * Sets the view's light to an on or off color on request. Go and Unbind toggle an active flag that
 * the per-frame Update checks, but Update does nothing further with it. The intensity fields are
 * not read by the shown code.
 */
using UnityEngine;

public class DLLightsPresenter : MBGenericViewComponentPresenter<DLLightsModel, DLLightsView>
{
    private bool m_active;
    public float m_minIntensity = 0.7f;
    public float m_intensityRange = 2f;

    public Color m_onColor = Color.white;
    public Color m_offColor = Color.black;


    public override void Bind()
    {
        
    }

    public override void Go()
    {
        m_active = true;        
    }

    public override void Unbind()
    {
        m_active = false;
    }

    private void Update()
    {
        if (m_active)
        {
        }
    }

    public void LightsOn(bool tf)
    {        
        m_view.ActiveLight.color = tf ? m_onColor : m_offColor;
    }
}
