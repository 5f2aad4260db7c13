/*
 * Tracks a currency amount for the account UUID, loading it through a currency service and
 * optionally re-polling it with a polling component whose TTL is the poll interval. Each amount
 * from the server is compared with the last acknowledged amount stored in PlayerPrefs to work out
 * an unacknowledged award, and AckAward makes the current amount the new baseline. AddQty sends an
 * add request in a coroutine and processes the returned amount the same way. The service and
 * polling components are added to the game object on first use.
 */
using System.Collections;
using UnityEngine;

public class GenericTWCurrencyModel<
	ServiceType, 
        GetRequestType,
        AddRequestType>
		: AbstractTWSModel<GetRequestType>, MyCurrencyModel
		where ServiceType : MonoBehaviour, CurrencyService<GetRequestType, AddRequestType>
	where GetRequestType : QuameVio.Service.ServiceRequest, GetCurrencyRequest
	where AddRequestType : QuameVio.Service.ServiceRequest, AddCurrencyRequest
{

	
	public ServiceType			m_service;
	
	public LoadableModelPolling	m_polling;

    private int                 m_qty;

    private int                 m_unackedAwardQty;

    private bool                m_isFirstRunAward;

    /// <summary>
    /// Seconds. The same value serves as the polling interval and as the model's TTL.
    /// </summary>
    private float               m_pollInterval = 60f;
	
	public float PollInterval {
		get {
			return m_pollInterval;
		}
		set {
			
			m_pollInterval = value;
		}
	}
	
	public override float TTL { get { return m_pollInterval; }}
	
	public int Qty {
		get { return m_qty; }	
	}

    public int UnackedAwardQty
    {
        get { return m_unackedAwardQty; }
        set { m_unackedAwardQty = value; }
    }

    public bool IsFirstRunAward { get { return m_isFirstRunAward; } }

	public void AddQty(int qty) {
		AddRequestType req = GetCurrencyService().AddQty(AccountModel.UUID, qty);
		StartCoroutine(DoAddQty(req));
	}

    public void AckAward()
    {
        m_unackedAwardQty = 0;
        m_isFirstRunAward = false;
        LastAckedQty = Qty;
    }
	
	private void OnApplicationPause(bool p) {
		if(!p && IsLoaded) {
			Reload();
		}
	}
	
	
	public void StartPolling(bool immediate) {
		
		GetPollingService().StartPolling(immediate);
		
	}
	
	public void StopPolling() {
		GetPollingService().StopPolling();
	}
	
	public override void Reload() {
		// The polling state is read before the base reload, so polling that was running is
		// restarted afterwards, without an immediate load.
		bool wasPolling   = GetPollingService().IsPolling;
		base.Reload();
		if (wasPolling) {
			StartPolling(false);
		}
	}
	
	public void UpdateQty(int newQty, bool notify) {
		m_qty = newQty;
        SetIsLoaded(true);
        if (notify) {
            NotifyUpdate(true);
        }
	}
	
	protected override GetRequestType CreateLoadRequest() {
        string uuid = AccountModel.UUID;
        return GetCurrencyService().RequestMyQty(uuid);
	}
	
	protected override void ProcessSuccessResponse(GetRequestType req) {
       ProcessQtyResponse(req.Qty);	
	}

    private void ProcessQtyResponse(int newQty)
    {
        int lastQty = LastAckedQty;
        // -1 is the getter's default and means no baseline has been saved yet. An amount under 80
        // becomes a first-run award, for example 50 gives an unacknowledged 50. An amount of 80 or
        // more is accepted silently as the baseline.
        if (lastQty == -1)
        {
            if (newQty < 80)
            {
                m_isFirstRunAward = true;
                m_unackedAwardQty = newQty;
            }
            else
            {
                m_qty = newQty;
                // m_qty is set first because AckAward saves Qty as the baseline.
                AckAward();
            }
        }
        else if (newQty > lastQty)
        {
            // With a baseline of 100, a new amount of 130 gives an unacknowledged 30. The baseline
            // stays at 100 until AckAward runs.
            m_unackedAwardQty = newQty - lastQty;
        }
        else if (newQty < lastQty)
        {
            // user must have spent the last acked qty somewhere 
            LastAckedQty = newQty;
            // With a baseline of 100, a new amount of 90 lowers the baseline to 90 and clears the
            // award. An equal amount changes neither value.
            m_unackedAwardQty = 0;
        }

        UpdateQty(newQty, false);
    }
	
	protected override void DoUnload() {
		m_qty = 0;
        m_unackedAwardQty = 0;
        m_isFirstRunAward = false;
        StopPolling();
	}
	
	protected ServiceType GetCurrencyService() {
		if(null == m_service) {
			m_service = gameObject.AddComponent<ServiceType>();
		}
		
		return m_service;
	}

	
	protected LoadableModelPolling GetPollingService() {
		if(null == m_polling) {
			// The second null check inside the lock ensures only one polling component is added,
			// and Model is set before the field is published.
			lock(this) {
				if(null == m_polling) {
					LoadableModelPolling polling = gameObject.AddComponent<LoadableModelPolling>();
					polling.Model = this;
					m_polling = polling;
				}
			}
		}
		return m_polling;
	}
	
	
    private int LastAckedQty
    {
        get { return PlayerPrefs.GetInt(LastAckedPlayerPrefKey, -1); }
        // Negative values are saved as 0, so the -1 "no baseline" state can never be written back.
        set { PlayerPrefs.SetInt(LastAckedPlayerPrefKey, Mathf.Clamp(value, 0, int.MaxValue)); }
    }
    
	private string LastAckedPlayerPrefKey
	{
		// Including the runtime type name gives each currency subclass its own baseline key.
		get { return GetType().ToString() + "_lastAckedQty"; }
	}

	private IEnumerator DoAddQty(AddRequestType req) {
		yield return StartCoroutine(req.Execute(this));
		
		// On failure the error is only logged; the amount is left as it was and no update is sent.
		if(req.IsError) {
            Debug.LogError("Error adding gold notes: '" + req.Error + "'");
		} else {
            ProcessQtyResponse(req.Qty);
            NotifyUpdate(true);
		}
	}
}
