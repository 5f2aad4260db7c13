/*
 * View that exposes its assigned scene light as ActiveLight.
 */
using UnityEngine; 

public class DLLightsView : MBView
{
    public Light m_light;

    public Light ActiveLight
    {
        get { return m_light; }
    }
}
