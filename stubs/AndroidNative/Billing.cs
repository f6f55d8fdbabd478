// Stands in for the Android native plug-in's Google Play billing. No store is reached, and it answers unpaid:
// a purchase fails and the inventory holds nothing. Only a test's own call may set paid or fill the inventory.
using System;
using System.Collections;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public class AndroidNativeSettings : Singleton<AndroidNativeSettings>
{
	public string base64EncodedPublicKey;
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
	/// <summary>
	/// Price stays 0 here, because RetrieveProducDetails sets only the SKU, whereas the plug-in
	/// fills product details in from Google Play.
	/// </summary>
	public float Price;
}

public class BillingResult
{
	internal BillingResult (bool success, string sku)
	{
		IsSuccess = success;
		Purchase = new GooglePurchaseTemplate { SKU = sku };
	}

	public bool IsSuccess { get; private set; }
	public GooglePurchaseTemplate Purchase { get; private set; }
}

public class AndroidInventory
{
	internal readonly List<string> purchased = new List<string> ();
	internal readonly Dictionary<string, GoogleProductTemplate> details = new Dictionary<string, GoogleProductTemplate> ();

	public bool IsProductPurchased (string SKU) { return purchased.Contains (SKU); }
	public GoogleProductTemplate GetProductDetails (string SKU) { return details[SKU]; }
}

// Connecting and retrieving succeed; each answer comes on the next frame, as the store's would.
public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
	internal bool paid;
	readonly List<string> products = new List<string> ();
	event Action<BillingResult> setupFinished, retrieveFinished, purchased, consumed;

	public static AndroidInAppPurchaseManager Client { get { return Instance; } }
	public AndroidInventory Inventory { get; private set; } = new AndroidInventory ();

	public static event Action<BillingResult> ActionBillingSetupFinished { add { Client.setupFinished += value; } remove { Client.setupFinished -= value; } }
	public static event Action<BillingResult> ActionRetrieveProducsFinished { add { Client.retrieveFinished += value; } remove { Client.retrieveFinished -= value; } }
	public static event Action<BillingResult> ActionProductPurchased { add { Client.purchased += value; } remove { Client.purchased -= value; } }
	public static event Action<BillingResult> ActionProductConsumed { add { Client.consumed += value; } remove { Client.consumed -= value; } }

	public void AddProduct (string SKU) { products.Add (SKU); }

	public void Connect ()
	{
		Debug.Log ("Billing: connected");
		StartCoroutine (Answer (() => setupFinished, new BillingResult (true, null)));
	}

	public void RetrieveProducDetails ()
	{
		foreach (string sku in products)
			Inventory.details[sku] = new GoogleProductTemplate { SKU = sku };
		Debug.Log ("Billing: " + products.Count + " products retrieved");
		StartCoroutine (Answer (() => retrieveFinished, new BillingResult (true, null)));
	}

	public void Purchase (string SKU)
	{
		Debug.Log ("Billing: purchase " + SKU + (paid ? " paid" : " not paid"));
		// A paid purchase succeeds here even for an SKU that is already owned, and adds it a
		// second time; Google Play refuses to buy an owned item again until it has been consumed.
		if (paid)
			Inventory.purchased.Add (SKU);
		StartCoroutine (Answer (() => purchased, new BillingResult (paid, SKU)));
	}

	public void Consume (string SKU)
	{
		bool owned = Inventory.purchased.Remove (SKU);
		Debug.Log ("Billing: consume " + SKU + (owned ? "" : " failed"));
		StartCoroutine (Answer (() => consumed, new BillingResult (owned, SKU)));
	}

	IEnumerator Answer (Func<Action<BillingResult>> listeners, BillingResult result)
	{
		yield return null;
		Action<BillingResult> listener = listeners ();
		if (listener != null)
			listener (result);
	}
}
