using System;
using UnityEngine;

/// <summary>
/// Signature for colour change notifications.
/// </summary>
public delegate void ChangeColourEvent(object sender,EventArgs e);
