using System.Collections.Generic;

public class ModalAlertSimpleModel : ModalAlertModel
{
	List<ModalAlertPopupPresenter> m_alerts = new List<ModalAlertPopupPresenter>();

	public void AddAlert(ModalAlertPopupPresenter alert)
	{
		m_alerts.Remove(alert);
		m_alerts.Add(alert);
	}

	public void RemoveAlert(ModalAlertPopupPresenter alert)
	{
		m_alerts.Remove(alert);
	}

	public ModalAlertPopupPresenter TopAlert
	{
		get{
			if(m_alerts.Count == 0){
				return null;
			}
			return m_alerts[m_alerts.Count - 1];
		}
	}
}
