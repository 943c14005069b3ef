namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // Defines the custom native ad client interface.
    public interface ICustomNativeTemplateClient
    {
        // Gets TemplateId of the custom template ad.
        string GetTemplateId();
    
        // Returns the image asset bytes for a given key.
        byte[] GetImageByteArray(string key);

        // Returns avalaible image asset keys
        List<string> GetAvailableAssetNames();

        // Returns the string asset from a given key.
        string GetText(string key);

        // Performs asset click action.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
