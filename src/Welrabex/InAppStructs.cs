/*
 * Wraps a native library call that opens a web view for a URL, and defines plain field-only
 * holders for a product's pricing, discount, button and text strings and flags, for customization
 * values, and for an offer's state, date range and description. The wrapper is static and keeps no
 * state.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
namespace Welrabex
{
	[System.ObsoleteAttribute]
	public class SelneTraUnity
	{
		[DllImport ("selnetra", EntryPoint="selnetraunity_loadwebview")]
		private static extern int selnetraunity_loadwebview (string url);

		public static int loadWebView (string url) 
		{
			// Exceptions from the native call, such as a missing library or entry point, are
			// logged as a warning rather than thrown. In that case -100 is returned; otherwise the
			// native result passes through unchanged.
			try {
				return selnetraunity_loadwebview (url);
			} catch (Exception e) {
				Debug.LogWarning (e);
			}
			return -100;
		}
	}

	public class SelneTraProduct
	{
		public int id;
		public int amount;
		public int currency;
		public int price;
		public string priceString;
		public float priceFloat;
		public string descriptionString;
		public bool discountDisplay;
		public int discountRate;
		public int discountAmountOffered;
		public int discountAmountOfferedRate;
		public int discountUnitAmount;
		public int discountUnitPrice;
		public string discountString;
		public string btnConfirmPayment;
		public string btnConfirm;
		public string btnCancel;
		public string btnTC;
		public string txtInProgress;
		public string txtPaymentOk;
		public string txtConfirmDetails;

		public bool isSubscription;
		public bool isUnlock;
		public bool isFree;
		public bool isSilent;
		public bool isTCButton;
		public bool isForceUISdk;
		public bool isDoubleConfirm;
		public bool isDescriptionHtml;
		public bool isOnPaymentSilent;
		public bool isFreeSilent;
		
	}
	public class SelneTraCustomization
	{
		public int p1;
		public int p2;
		public short p3;
		public short p4;
		public string p5String;
	}
	public class SelneTraOffer
	{
		public int state;
		public DateTime startDate;
		public DateTime endDate;
		public string description;
	}
}
