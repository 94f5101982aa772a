/*
 * Asks the in-app purchase singleton to restore purchases each time the assigned button raises its
 * click event.
 */
using System;
using UnityEngine;

public class ButtonRestorePurchases : MonoBehaviour
{
	 public 
	ButtonHandler buttonHandler;
	void Start () {
		buttonHandler.buttonClickEvent += RestorePurchases;
	}

	private void RestorePurchases(object sender, EventArgs e) {
		TorriRo.InAppUnity.Instance.RestorePurchases();
	}
	
	void Update () {
	
	}
}
