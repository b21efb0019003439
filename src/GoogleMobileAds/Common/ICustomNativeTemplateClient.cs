using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for a loaded custom native template ad. Images and text are fetched by asset
    /// key, and GetAvailableAssetNames lists the keys that exist.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array.
        /// </summary>
        /// <returns>The image byte array.</returns>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Performs the click.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Takes no key, so the impression is reported for the ad as a whole rather than for one
        /// asset.
        /// </summary>
        void RecordImpression();
    }
}
