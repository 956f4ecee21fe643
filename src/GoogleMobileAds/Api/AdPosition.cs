using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The ad position.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Underlying values follow declaration order from Top at 0 to BottomRight at 5.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
