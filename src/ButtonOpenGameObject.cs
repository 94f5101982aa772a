/*
 * On each button click, sets buttonObject active to buttonState, so the same script can show or
 * hide an object.
 */
using UnityEngine;

public class ButtonOpenGameObject : MonoBehaviour {
	public ButtonHandler buttonHandler;
	public GameObject buttonObject;

	public bool buttonState;

	void Start(){
		buttonHandler.buttonClickEvent += OpenObject;
	}

	void OpenObject( System.Object sender, System.EventArgs e ){
		buttonObject.SetActive( buttonState );
	}

	void Update(){

	}
}
