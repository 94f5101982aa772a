/*
 * Opens urlName through Application.OpenURL each time the assigned button raises its click event.
 */
using System;
using UnityEngine;

public class ButtonOpenURL : MonoBehaviour
{
	 public 
	ButtonHandler buttonHandler;
	public string urlName;
	void Start () {
		buttonHandler.buttonClickEvent += OpenURL;
	}

	private void OpenURL(object sender, EventArgs e) {
		Application.OpenURL(urlName);
	}
	
	void Update () {
	
	}
}
