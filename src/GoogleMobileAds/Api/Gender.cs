using System.Runtime.CompilerServices;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The ad gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Underlying values follow declaration order: Unknown 0, Male 1, Female 2.
		/// </summary>
		Unknown,
		Male,
		Female
	}
}
