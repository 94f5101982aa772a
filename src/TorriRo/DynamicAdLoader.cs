/*
 * Enums that set how an ad is scaled and where it is anchored on screen.
 */
using UnityEngine;

namespace TorriRo
{
	public enum ScaleType
	{
		Width,
		Height,
		Both,
		NoScale
	};
	
	public enum AVAdPositionConfiguration
	{
		/// <summary>
		/// Each base value has its own bit, so a vertical and a horizontal anchor can be combined;
		/// for example, BottomLeft is 2 | 4, which is 6.
		/// </summary>
		eAdConfigTop 			= 1 << 0,
		eAdConfigBottom 		= 1 << 1,
		eAdConfigLeft 			= 1 << 2,
		eAdConfigRight 			= 1 << 3,
		eAdConfigCenter 		= 1 << 4,
		
		eAdConfigBottomLeft 	= eAdConfigBottom |	eAdConfigLeft,
		eAdConfigBottomRight 	= eAdConfigBottom |	eAdConfigRight,
		eAdConfigBottomCenter	= eAdConfigBottom |	eAdConfigCenter,
		eAdConfigTopLeft		= eAdConfigTop |	eAdConfigLeft,
		eAdConfigTopRight		= eAdConfigTop |	eAdConfigRight,
		eAdConfigTopCenter		= eAdConfigTop |	eAdConfigCenter
	}
}
