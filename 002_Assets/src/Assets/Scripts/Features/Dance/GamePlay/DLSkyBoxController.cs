/*
 * Wraps a Skybox so that its material's "_Tint" colour can be read and written as one property,
 * which the parking-lot controller fades to black.
 */
using UnityEngine;

public class DLSkyBoxController : MonoBehaviour 
{
    // --------------------------------------------------
    // MEMBERS
    // --------------------------------------------------

    public Skybox m_skyBox;
    
    // --------------------------------------------------
    // API
    // --------------------------------------------------

    public Color SkyBoxTintColor
    {
        get
        {
            return m_skyBox.material.GetColor("_Tint");
        }
        set
        {
            m_skyBox.material.SetColor("_Tint", value);
        }
    }
}
