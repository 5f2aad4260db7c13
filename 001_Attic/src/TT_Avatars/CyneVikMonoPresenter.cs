using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The avatar presenter that CyneVikPresenterComponent finds on its
/// GameObject. The avatar's 3D renderer (body, parts, items on bones,
/// tints, animation) is not rebuilt here: this presenter holds the model
/// it was given, loads it if needed (with the loading indicator shown),
/// and follows its config, logging what it would show. Nothing is drawn.
/// </summary>
public class CyneVikMonoPresenter : MonoBehaviour, CyneVikPresenter {
    // the avatar's animation clips are blank placeholders, each a second long
    const float CLIP_LENGTH = 1f;

    CyneVikModel m_model;
    LoadingIndicatorFacade m_loadingIndicator;
    bool m_waitingForLoad;

    public void InitWith(CyneVikModel model, LoadingIndicatorFacade loadingIndicator) {
        Unbind();
        m_model = model;
        m_loadingIndicator = loadingIndicator;
        m_model.ConfigUpdated += OnConfigUpdated;
        if(m_model.IsLoaded){
            Redraw();
            return;
        }
        m_waitingForLoad = true;
        m_model.LoadSucceeded += OnModelLoadSucceeded;
        m_model.LoadFailed += OnModelLoadFailed;
        m_loadingIndicator.ShowLoadingIndicator();
        m_model.Load();
    }

    public void Redraw() {
        if(m_model == null || m_model.Config == null){
            return;
        }
        CyneVikConfig config = m_model.Config;
        List<string> items = new List<string>();
        foreach(CyneVikItem item in m_model.Outfit){
            items.Add(item.ItemType + " " + item.ItemId);
        }
        Debug.Log("[" + Time.time + "] " + GetType() + "::Redraw avatar: body=" + config.BodyType
            + ", skin=" + config.SkinTone + ", head=" + config.HeadType + ", hair=" + config.HairType
            + ", hairColor=" + config.HairColor + ", outfit=[" + string.Join(", ", items.ToArray()) + "]");
    }

    public void Unbind() {
        if(m_model == null){
            return;
        }
        m_model.ConfigUpdated -= OnConfigUpdated;
        StopWaitingForLoad();
        m_model = null;
    }

    void Update() {
        if(m_model != null){
            m_model.AnimModel.Advance(Time.deltaTime, CLIP_LENGTH);
        }
    }

    void OnModelLoadSucceeded(object sender, EventArgs args) {
        StopWaitingForLoad();
        Redraw();
    }

    void OnModelLoadFailed(object sender, EventArgs args) {
        Debug.LogWarning("[" + Time.time + "] " + GetType() + "::OnModelLoadFailed " + m_model.ErrorMessage);
        StopWaitingForLoad();
    }

    void StopWaitingForLoad() {
        if(!m_waitingForLoad){
            return;
        }
        m_waitingForLoad = false;
        m_model.LoadSucceeded -= OnModelLoadSucceeded;
        m_model.LoadFailed -= OnModelLoadFailed;
        m_loadingIndicator.HideLoadingIndicator();
    }

    void OnConfigUpdated(CyneVikModel sender, CyneVikConfigUpdatedEventArgs args) {
        if(args.FailedToLoadAnyItems){
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::OnConfigUpdated items that failed to load: " + string.Join(", ", Array.ConvertAll(args.FailedToLoadItems, i => i.ToString())));
        }
        Redraw();
    }
}
