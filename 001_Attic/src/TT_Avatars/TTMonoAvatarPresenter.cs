/*
 * Carries the ids of items that failed to load during a configuration update. It also gives a
 * MonoBehaviour cached access to a CyneVikPresenter component on its own GameObject.
 */
using System;
using UnityEngine;

public class CyneVikConfigUpdatedEventArgs : EventArgs {

    private int[] m_failedToLoadItems;

    public CyneVikConfigUpdatedEventArgs(int[] failedToLoadItems) {
        this.m_failedToLoadItems = failedToLoadItems;
    }

    public bool FailedToLoadAnyItems {
        // A null array and an empty array both count as no failures.
        get { return m_failedToLoadItems != null && m_failedToLoadItems.Length > 0; }
    }

    public int[] FailedToLoadItems {
        get { return m_failedToLoadItems; }
    }
}

public class CyneVikPresenterComponent : MonoBehaviour {

    private CyneVikPresenter m_avatarPresenter;

    public CyneVikPresenterComponent() {
    }

    public CyneVikPresenter AvatarPresenter {
        get {
            // The lookup result is cached once it is non-null. While no presenter component is
            // present, each access searches again.
            if(m_avatarPresenter == null) {
                m_avatarPresenter = GetComponent(typeof(CyneVikPresenter)) as CyneVikPresenter;
            }

            return m_avatarPresenter;
        }
    }
}
