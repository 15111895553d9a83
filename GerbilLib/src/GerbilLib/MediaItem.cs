namespace GerbilLib
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// A media file found in a media directory, with the title and year matched for it.
    /// </summary>
    public class MediaItem : IMediaItem
    {
        /// <summary>
        /// Matches the digits of the last year written in parentheses, e.g. "2007" in
        /// "28 Weeks Later (2007)" or in "Crash (2004/I)".
        /// </summary>
        public static readonly Regex RegexLastYear = new Regex(@"(?<=\()\d{4}(?=(/[IVXL]+)?\))", RegexOptions.RightToLeft);

        private static readonly Regex RegexYear = new Regex(@"\(\d{4}(/[IVXL]+)?\)");
        private static readonly Regex RegexBrackets = new Regex(@"[()\[\]{}]");
        private static readonly Regex RegexSpaces = new Regex(@"\s+");
        private static readonly TitleCleaningOptions DefaultTitleCleaningOptions = Preferences.GetDefaultTitleCleaningOptions();

        public string Path { get; set; }

        public string Title { get; set; }

        public int Year { get; set; }

        public int SortWeight { get; set; }

        /// <summary>
        /// The key that titles from files and from the rating lists are grouped and compared by:
        /// the title cleaned with the default options, in lower case.
        /// </summary>
        public static string GetCleanTitle(string title)
        {
            return GetCleanTitle(title, DefaultTitleCleaningOptions).ToLower();
        }

        /// <summary>
        /// Removes the ignore patterns (in any case), then the year, periods and brackets as the
        /// options say, and collapses the spaces that are left.
        /// </summary>
        public static string GetCleanTitle(string title, TitleCleaningOptions options)
        {
            foreach (string pattern in options.IgnorePatterns)
            {
                title = Regex.Replace(title, Regex.Escape(pattern), string.Empty, RegexOptions.IgnoreCase);
            }

            if (options.StripYearFromTitle)
            {
                title = RegexYear.Replace(title, string.Empty);
            }

            if (options.ReplacePeriodsWithSpaces)
            {
                title = title.Replace('.', ' ');
            }

            if (options.RemoveBrackets)
            {
                title = RegexBrackets.Replace(title, string.Empty);
            }

            return RegexSpaces.Replace(title, " ").Trim();
        }
    }
}
