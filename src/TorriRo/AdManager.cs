/*
 * Callback signatures for picking objects by transform and index, and for ad data and per-slot ad
 * images.
 */
using UnityEngine;
using SimpleJSON;
 
namespace TorriRo
{
	public delegate void EventNearestObject( Transform trans, int index );
	public delegate void EventObjectSelected( Transform trans, int index );
	public delegate void EventAdData();
	public delegate void EventAdImage(string slotId);
}
