/*
 * In-app purchase contract: load products by ID, learn of updates through ProductsUpdated, query
 * support and prices, buy an item, commit by transaction ID, and restore completed transactions.
 */
using UnityEngine;

public interface PurchaseService
{
	event System.EventHandler ProductsUpdated;
  
	bool PurchaseItem( string uuid, string itemId );
	void CommitPurchaseTransaction( string tid ) ;
	bool CheckPurchaseSupported() ;
	void LoadProducts(string[] productIds);
	bool ProductSupported(string productName);
	bool ProductListReturned();
	/// <summary>
	/// Returns whether a price was found, and the language requires price to be assigned on every
	/// return.
	/// </summary>
	bool GetProductPrice(string productId, out float price);
    void RestoreCompletedTransactions();
}
