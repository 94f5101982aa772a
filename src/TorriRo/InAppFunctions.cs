/*
 * Parameterless callback type for an in-app purchase.
 */
using UnityEngine;
 
namespace TorriRo
{
	public delegate void InAppBoughtFunction();
}
