using System;

using UnityEngine;

/// <summary>
/// Flip and rotate bits in the top byte, which can be combined as flags.
/// </summary>
[Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000,
	Rot90 = 0x04000000,
}
