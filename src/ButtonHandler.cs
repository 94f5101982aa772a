using System;
using UnityEngine;

/// <summary>
/// Raises buttonClickEvent when a press lands on this object's collider, and buttonReleaseEvent when
/// that press is released over it.
/// </summary>
public class ButtonHandler : MonoBehaviour
{
	public event ButtonHandlerClick buttonClickEvent;
	public event ButtonHandlerRelease buttonReleaseEvent;

	bool isPressed;

	void Update () {
		if( Input.GetMouseButtonDown(0) ){
			isPressed = IsUnderPointer();
			if( isPressed && buttonClickEvent != null ){
				buttonClickEvent( this, EventArgs.Empty );
			}
		}

		if( Input.GetMouseButtonUp(0) ){
			if( isPressed && IsUnderPointer() && buttonReleaseEvent != null ){
				buttonReleaseEvent( this, EventArgs.Empty );
			}
			isPressed = false;
		}
	}

	bool IsUnderPointer(){
		RaycastHit hit;
		return Physics.Raycast( Camera.main.ScreenPointToRay( Input.mousePosition ), out hit, 100 ) && hit.transform == transform;
	}
}
