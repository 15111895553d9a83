namespace GerbilLib
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// The user's settings, which PreferencesHelper saves to and loads from
    /// MediaGerbilPreferences.xml. A new instance holds the defaults.
    /// </summary>
    public class Preferences
    {
        public List<MediaDirectory> MediaDirectories { get; set; }

        public List<MediaDirectory> ExcludedMediaDirectories { get; set; }

        public List<string> MediaFileExtensions { get; set; }

        public TitleMatchingOptions TitleMatchingOptions { get; set; }

        public TitleCleaningOptions TitleCleaningOptions { get; set; }

        public CoverImageOptions CoverImageOptions { get; set; }

        public float DiffMatchPatchMatchThreshhold { get; set; }

        /// <summary>
        /// Media files in directories with these names are ignored. New in schema 0.3.0.
        /// </summary>
        public HashSet<string> IgnoredDirectories { get; set; }

        /// <summary>
        /// Set when loading found content that doesn't belong to the preferences.
        /// </summary>
        [XmlIgnore]
        public bool DeserializedWithErrors { get; set; }

        /// <summary>
        /// Set when the file was upgraded from an older schema before loading.
        /// </summary>
        [XmlIgnore]
        public bool UpgradedSchemaVersion { get; set; }

        /// <summary>
        /// The lists start empty, because the XmlSerializer adds loaded items to them. The
        /// cleaning options are replaced whole when loaded, so they can start with the defaults.
        /// </summary>
        public Preferences()
        {
            MediaDirectories = new List<MediaDirectory>();
            ExcludedMediaDirectories = new List<MediaDirectory>();
            MediaFileExtensions = new List<string>();
            TitleMatchingOptions = new TitleMatchingOptions();
            TitleCleaningOptions = GetDefaultTitleCleaningOptions();
            CoverImageOptions = new CoverImageOptions();
            DiffMatchPatchMatchThreshhold = 0.1f;
            IgnoredDirectories = new HashSet<string>();
        }

        /// <summary>
        /// Common release-name strings to ignore, with every cleaning switch on.
        /// </summary>
        public static TitleCleaningOptions GetDefaultTitleCleaningOptions()
        {
            var options = new TitleCleaningOptions();
            options.IgnorePatterns.UnionWith(new[] { "1080p", "720p", "BluRay", "BRRip", "DVDRip", "HDTV", "x264", "XviD" });
            options.StripYearFromTitle = true;
            options.ReplacePeriodsWithSpaces = true;
            options.RemoveBrackets = true;
            return options;
        }
    }
}
