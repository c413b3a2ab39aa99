/*
 * Bundles one download's trigger, item, name, date text, result and in-progress flag.
 */
using DrabeTo;

namespace DrabeTo
{
    using Configurations;

    public struct sDownload
    {
        public eDownType DownloadType;
        public Configurations.eDownloadItemType ItemType;
        public string ItemName;
        public string DownloadDate;
        /// <summary>
        /// An unset struct reads as Auto, Error and not downloading.
        /// </summary>
        public eDownloadResult ResultDownload;
        public bool isDownloading;
    }
}
