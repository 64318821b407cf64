namespace Seltavex.SharePoint.BulkDocUpdate
{
    /// <summary>
    /// Default file names: "Select Root Folder" writes the property map and "Upload" the property
    /// values here, and the Load menu reads them back.
    /// </summary>
    class Constants
    {
        internal const string PropertyMapFileName = "PropertyMap.map";
        internal const string PropertyValueFileName = "PropertyValues.val";
    }
}
