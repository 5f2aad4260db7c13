/*
 * Sends purchase-credit calls to the game server after a store purchase and parses the XML
 * replies, with one path for Android signed purchase data and one for iOS receipts.
 * GoldNoteStoreService builds each call with TWRequestBuilder and executes it. It wraps the
 * returned content in a request object whose XML callbacks read the reply. The Android request
 * maps each transaction element into a list of CreditGoldNotePurchaseTransaction objects. The iOS
 * request reads a credit count and an optional error straight from the attributes of the success
 * element.
 */
using UnityEngine;
using Mono.Xml;
using System.Collections.Generic;

public class VerifyAndProcessPurchaseStateChangeRequest : TWMonoXmlObjectServiceRequest<List<CreditGoldNotePurchaseTransaction>>
{
    /// <summary>
    /// Holds the state for one transaction element while it is parsed, and Reset clears all four
    /// fields so values from one element cannot leak into the next.
    /// </summary>
    internal class CreditGoldNotePurchaseTransactionParser : GenericMonoXmlObjectMapper<CreditGoldNotePurchaseTransaction>
    {
        string m_orderId;
        string m_notificationId;
        bool m_success;

        public CreditGoldNotePurchaseTransactionParser(string elemName) : base(elemName)
        {
        }

        public override void Reset()
        {
            CurMappedObject = null;
            m_orderId = null;
            m_notificationId = null;
            m_success = false;
        }

        /// <summary>
        /// Only attributes on the transaction element itself are read. Both spellings of the
        /// notification id are accepted, and if both appear, the one later in attribute order wins.
        /// </summary>
        protected override void DoSelfOnStartElement(string name, IAttrList attrs)
        {
            if (name == ElemName)
            {
                int len = attrs.Length;
                for (int i = 0; i < len; i++)
                {
                    string a_name = attrs.GetName(i);
                    if (a_name == ATTR_ORDER_ID)
                    {
                        m_orderId = attrs.GetValue(i);
                    }
                    else if (a_name == ATTR_NOTIFICATION_ID || a_name == ATTR_NOTIFICATION_ID_L)
                    {
                        m_notificationId = attrs.GetValue(i);
                    }
                }
            }
        }

        protected override void DoSelfOnEndElement(string name)
        {
            if (name == ELEM_SUCCESS)
            {
                // ParseBool with a false default means that missing or unparseable content counts
                // as a failed transaction.
                m_success = TWUtils.ParseBool(GetElementContent(), false);
            }
        }

        protected override void OnEndObjectElement()
        {
            // Only a success flag of true builds a transaction object, so a false or absent
            // success element creates none here.
            if (m_success)
            {
                CurMappedObject = new CreditGoldNotePurchaseTransaction(m_orderId, m_notificationId, m_success);
            }

            base.OnEndObjectElement();
        }
    }
    
    static string ELEM_SUCCESS = "success";
    static string ELEM_TRANSATION = "transaction";
    string m_signedData;
    string m_signature;

    static string ATTR_ORDER_ID = "orderId";
    static string ATTR_NOTIFICATION_ID_L = "notificationid";
    static string ATTR_NOTIFICATION_ID = "notificationId";

    public VerifyAndProcessPurchaseStateChangeRequest(QuameVio.Service.ServiceRequestContent req, string signedData, string signature
        ): base(req)
    {
        m_signedData = signedData;
        m_signature = signature;


        // p parses each transaction element, and the list mapper collects the results into the
        // list that Transactions returns.
        CreditGoldNotePurchaseTransactionParser p = new CreditGoldNotePurchaseTransactionParser(ELEM_TRANSATION);
        var parser = new GenericMonoXmlListMapper<CreditGoldNotePurchaseTransaction>(p);
        SetMapper(parser);
    }

    public string SignedData
    {
        get
        {
            return m_signedData;
        }
    }
    
    public string Signature
    {
        get
        {
            return m_signature;
        }
    }

    public List<CreditGoldNotePurchaseTransaction> Transactions
    {
        get
        {
            return MappedObject;
        }
    }
}

/// <summary>
/// Takes its result from attributes of the success element instead of mapping objects, and leaves
/// CurrentGoldNotes at 0 unless a credit value parses.
/// </summary>
public class IOSVerifyAndProcessPurchaseStateChangeRequest : TWMonoXmlServiceRequest
{
    static string ELEM_SUCCESS = "success";
    private int m_GoldNotes;
    private string m_ProductID;

    static string ATTR_CREDIT = "credit";
    static string ATTR_ERROR = "error";

    public IOSVerifyAndProcessPurchaseStateChangeRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
    { }

    public int CurrentGoldNotes
    {
        get
        {
            return m_GoldNotes;
        }
        protected set
        {
            this.m_GoldNotes = value;
        }
    }

    public string ProductID
    {
        set
        {
            this.m_ProductID = value;
        }
        get
        {
            return m_ProductID;
        }
    }

    protected override void ReqOnStartElement(string name, IAttrList attrs)
    {
        base.ReqOnStartElement(name, attrs);

        if (name == ELEM_SUCCESS)
        {
            string strErr = attrs.GetValue(ATTR_ERROR);

            // An error attribute marks the request as failed with PROD_ORDER_CREATE_ERR, but the
            // credit attribute is still read afterwards.
            if (strErr != null)
            {
                SetError(strErr, TWError.PROD_ORDER_CREATE_ERR);
            }

            int goldNotes = 0;
            // A missing or non-numeric credit leaves CurrentGoldNotes unchanged, so credit="abc"
            // keeps its earlier value.
            if (int.TryParse(attrs.GetValue(ATTR_CREDIT), out goldNotes))
            {
                CurrentGoldNotes = goldNotes;
            }
        }
    }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
    }
}


public class GoldNoteStoreService : MonoBehaviour {
    public static string PURCHASE_CREDIT_ANDROID = "purchaseCreditAndroid";
    public static string PURCHASE_CREDIT_IOS = "purchaseCredit";

    /// <summary>
    /// On Android the uuid goes as a request parameter, while the signed data and signature go as
    /// POST parameters. Both raw values are also kept on the returned request.
    /// </summary>
    public VerifyAndProcessPurchaseStateChangeRequest VerifyAndProcessPurchaseStateChanges(string uuid, string signedData, string signature)
    {
        TWRequestBuilder reqBuilder = new TWRequestBuilder(PURCHASE_CREDIT_ANDROID)
            .AddParam(TWParam.UUID, uuid)
            .AddPostParam(TWParam.SIGNED_DATA, signedData)
            .AddPostParam(TWParam.SIGNATURE, signature);

        return new VerifyAndProcessPurchaseStateChangeRequest(reqBuilder.Execute(), signedData, signature);
    }

    /// <summary>
    /// On iOS, uuid, receipt and icc are all added with AddParam to the purchaseCredit action, and
    /// ProductID is not sent.
    /// </summary>
    public IOSVerifyAndProcessPurchaseStateChangeRequest IOSVerifyAndProcessPurchaseStateChanges(string uuid, string receipt, string icc)
    {
        TWRequestBuilder reqBuilder = new TWRequestBuilder(PURCHASE_CREDIT_IOS)
            .AddParam(TWParam.UUID, uuid)
            .AddParam(TWParam.RECEIPT, receipt)
            .AddParam(TWParam.ICC, icc);

        return new IOSVerifyAndProcessPurchaseStateChangeRequest(reqBuilder.Execute());
    }
}
