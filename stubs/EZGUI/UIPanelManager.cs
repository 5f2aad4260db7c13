// Stand-in for EZ GUI's UIPanelManager: manages the UIPanel children of its GameObject; brings one
// in at a time (CurrentPanel), dismissing the one before. Transitions end at once.
using System.Collections.Generic;
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	public enum SHOW_MODE
	{
		BringInForward,
		BringInBack,
		DismissForward,
		DismissBack
	}

	public enum MENU_DIRECTION
	{
		Forwards,
		Backwards,
		Auto
	}

	protected List<UIPanel> panels = new List<UIPanel>();
	protected List<UIPanel> breadcrumbs = new List<UIPanel>();
	protected UIPanel curPanel;

	public UIPanel CurrentPanel
	{
		get{ return curPanel; }
	}

	protected void Start()
	{
		ScanChildren();
	}

	protected void OnDestroy()
	{
	}

	public void ScanChildren()
	{
		panels.Clear();
		foreach(Transform child in transform){
			UIPanel panel = child.GetComponent<UIPanel>();
			if(panel != null){
				panels.Add(panel);
			}
		}
	}

	public void BringIn(int panelIndex)
	{
		BringIn(FindPanel(panelIndex), MENU_DIRECTION.Auto);
	}

	public void BringInImmediate(int panelIndex)
	{
		BringIn(panelIndex);
	}

	void BringIn(UIPanel panel, MENU_DIRECTION dir)
	{
		if(panel == null || panel == curPanel){
			return;
		}
		if(dir == MENU_DIRECTION.Auto){
			dir = curPanel == null || curPanel.index <= panel.index ? MENU_DIRECTION.Forwards : MENU_DIRECTION.Backwards;
		}
		if(curPanel != null){
			curPanel.StartTransition(dir == MENU_DIRECTION.Forwards ? SHOW_MODE.DismissForward : SHOW_MODE.DismissBack);
		}
		curPanel = panel;
		curPanel.StartTransition(dir == MENU_DIRECTION.Forwards ? SHOW_MODE.BringInForward : SHOW_MODE.BringInBack);
	}

	public void DismissImmediate(MENU_DIRECTION dir)
	{
		if(curPanel == null){
			return;
		}
		UIPanel panel = curPanel;
		curPanel = null;
		panel.StartTransition(dir == MENU_DIRECTION.Backwards ? SHOW_MODE.DismissBack : SHOW_MODE.DismissForward);
	}

	UIPanel FindPanel(int panelIndex)
	{
		foreach(UIPanel panel in panels){
			if(panel.index == panelIndex){
				return panel;
			}
		}
		return null;
	}
}
