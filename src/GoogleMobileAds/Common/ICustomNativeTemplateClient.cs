using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
	/// Interface for the native custom template ad callback methods.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Reports a click on the named asset; RecordImpression reports that the ad was shown.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();
    }
}
