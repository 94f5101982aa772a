/*
 * Callback type that receives the InAppID of a failed purchase.
 */
using UnityEngine;
 
namespace TorriRo
{
	public delegate void PurchaseFailedHandler(InAppID id);
}
