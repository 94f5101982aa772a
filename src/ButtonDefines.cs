/*
 * Button event signatures; all five share the standard sender and EventArgs shape, so one handler
 * method can be attached to any of them.
 */
using System;
using UnityEngine;

public delegate void ButtonHandlerReleaseNotHit2( object sender, EventArgs e );
public delegate void ButtonHandlerReleaseNotHit ( object sender, EventArgs e );
public delegate void ButtonHandlerRelease ( object sender, EventArgs e );
public delegate void ButtonHandlerHolding ( object sender, EventArgs e );
public delegate void ButtonHandlerClick   ( object sender, EventArgs e );
