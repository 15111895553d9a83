namespace GerbilLib
{
    /// <summary>
    /// How media file titles are matched against a title list.
    /// </summary>
    public class TitleMatchingOptions
    {
        /// <summary>
        /// In the order of the Preferences dialog's source combo, which casts its index.
        /// </summary>
        public enum TitleMatchSources
        {
            None,
            MPAARatingsFtpList,
            IMDbRatingsList,
            IMDbFullTitleList
        }

        public enum TitleSortOptions
        {
            StopAtFirstMatch,
            SortByMatchPosition,
            SortByLevenshteinDistance
        }

        public TitleMatchSources TitleMatchSource { get; set; }

        public TitleSortOptions TitleSortOption { get; set; }

        public bool SortByNewerYear { get; set; }

        public bool UseYearInPath { get; set; }

        /// <summary>
        /// Only the year in the media file's directory counts. New in schema 0.3.0.
        /// </summary>
        public bool UseYearInParentOnly { get; set; }

        public TitleMatchingOptions()
        {
            TitleMatchSource = TitleMatchSources.MPAARatingsFtpList;
            TitleSortOption = TitleSortOptions.SortByLevenshteinDistance;
        }
    }
}
