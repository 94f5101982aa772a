using System;
using UnityEngine;

/// <summary>
/// Signature for colour change notifications.
/// </summary>
public delegate void ChangeColourEvent(object sender,EventArgs e);

/// <summary>
/// Gives its sprite the game colour each time GameManager changes it.
/// </summary>
public class ColourChangeManager : MonoBehaviour {
	tk2dSprite ownSprite;

	void Start(){
		ownSprite = GetComponent<tk2dSprite>();
		GameManager.Instance().colourChange += ChangeColour;
	}

	void ChangeColour( object sender, EventArgs e ){
		ownSprite.color = GameManager.Instance().gameColour;
	}
}
