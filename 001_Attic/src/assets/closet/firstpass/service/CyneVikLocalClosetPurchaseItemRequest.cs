/*
 * Completes a closet purchase on the device instead of over a network. When the base request
 * machinery calls HandleResponse, the response is marked purchased with a predicted balance, and
 * then the service records ownership and charges the price.
 */
using QuameVio.Service;
using UnityEngine;

public class CyneVikLocalClosetPurchaseItemRequest : AbstractServiceRequest, CyneVikClosetPurchaseItemRequest
{
    CyneVikClosetItemModel m_item;
    CyneVikLocalClosetPurchaseService m_service;

    public CyneVikLocalClosetPurchaseItemRequest(CyneVikClosetItemModel item, CyneVikLocalClosetPurchaseService service, ServiceRequestContent c)
        : base(c)
    {
        m_item = item;
        m_service = service;
    }

    CyneVikClosetPurchaseItemResponse m_response = new CyneVikClosetPurchaseItemResponse();

    public CyneVikClosetItemModel Item
    {
        get { return m_item; }
    }

    public CyneVikClosetPurchaseItemResponse Response
    {
        get { return m_response; }
    }

    protected override void HandleResponse(ServiceRequestContent req)
    {
        m_response.Purchased = true;
        // Computed before DoPurchaseItem deducts the price, so it reads the pre-purchase balance:
        // a balance of 100 and a price of 30 gives 70. A price of 30 against a balance of 20
        // clamps to 0.
        m_response.NewBalance = Mathf.Clamp(
            m_service.CurQty(m_item.Price.CurrencyId) - m_item.Price.Qty,
            0, int.MaxValue);
            
        m_service.DoPurchaseItem(m_item);
    }


}
