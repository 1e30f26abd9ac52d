using UnityEngine;
using System;
namespace GoogleMobileAds.Api {
	/// <summary>
	/// Enum for ads position in case of banner ads
	/// </summary>
	public enum AdPosition {
		/// <summary>
		/// Values follow declaration order from zero; reordering changes any value stored as an
		/// integer.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	};

    /// <summary>
    /// Enum for gender enum.
    /// </summary>
    public enum Gender {
        /// Unknown gender.
        Unknown,
        /// Male gender.
        Male,
        /// Female gender.
        Female
    };

    /// Types of native ads that can be loaded.
    public enum NativeAdType {
        /// A custom built native ad.
        CustomTemplate,
    };
}
