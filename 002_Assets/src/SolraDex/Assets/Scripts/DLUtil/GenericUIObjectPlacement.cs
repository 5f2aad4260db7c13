/*
 * Sets up each object placed by the prefab placement base. It first makes sure this GameObject has
 * a UIPanel, reusing the cached one, then an existing component, and only then adding a new one.
 * Next it passes the object to ConfigureControl so subclasses can adjust it. Finally it calls a
 * Start method on the object's type.
 */
using UnityEngine;
using System.Reflection;

public class GenericUIObjectPlacement<UIObjectType> : PrefabGenericObjectPlacement<UIObjectType>
    where UIObjectType : MonoBehaviour, IUIObject
{

    UIPanel m_panel;

    public GenericUIObjectPlacement()
    {
    }


    void EnsureHasPanel()
    {
        if (m_panel == null)
        {
            m_panel = GetComponent<UIPanel>();
            if (m_panel == null)
            {
                m_panel = gameObject.AddComponent<UIPanel>();
            }
        }
    }

    protected override void ConfigureObject(object o)
    {
        EnsureHasPanel();

        UIObjectType obj = o as UIObjectType;

        ConfigureControl(obj);

        // GetMethod with only a name searches public methods, so Start is called here only when it
        // is declared public.
        MethodInfo startMethod = typeof(UIObjectType).GetMethod("Start");
        if (startMethod != null)
        {
            startMethod.Invoke(obj, new object[0]);
        }
    }

    protected virtual void ConfigureControl(object o)
    {
    }
}
