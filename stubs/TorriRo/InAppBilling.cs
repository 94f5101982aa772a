// Stand-in for the in-app billing plug-in. The store answers unpaid: a request buys nothing and
// raises nothing. Only a test's own call may set isPaid; then a request buys the item and raises its
// OnBought, and a restore raises OnBought again for each item bought.
using System.Collections.Generic;
using UnityEngine;

namespace TorriRo
{
	public class InAppID
	{
		public string productId;
		public event InAppBoughtFunction OnBought;

		public InAppID( string productId ){
			this.productId = productId;
		}

		internal void RaiseBought(){
			if( OnBought != null ) OnBought();
		}
	}

	public class InAppUnity
	{
		public static InAppUnity Instance = new InAppUnity();

		public bool isPaid;
		readonly List<InAppID> bought = new List<InAppID>();

		public void RequestPurchase( InAppID id ){
			Debug.Log( "Store: purchase of " + id.productId + ( isPaid ? " paid" : " not paid" ) );
			if( !isPaid ) return;
			if( !bought.Contains( id ) ) bought.Add( id );
			id.RaiseBought();
		}

		public void RestorePurchases(){
			Debug.Log( "Store: restoring " + bought.Count + " purchase(s)" );
			foreach( InAppID id in bought ) id.RaiseBought();
		}
	}
}
