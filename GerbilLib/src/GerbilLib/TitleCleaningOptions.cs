/*
 * Holds the ignore strings and the three switches that MediaItem.GetCleanTitle applies in turn.
 */
namespace GerbilLib
{
    using System.Collections.Generic;

    /// <summary>
    /// What MediaItem.GetCleanTitle removes from a title.
    /// </summary>
    public class TitleCleaningOptions
    {
        public HashSet<string> IgnorePatterns { get; set; }

        public bool StripYearFromTitle { get; set; }

        public bool ReplacePeriodsWithSpaces { get; set; }

        public bool RemoveBrackets { get; set; }

        public TitleCleaningOptions()
        {
            // Starts as an empty set for patterns to be added to, where a repeated pattern is kept
            // once.
            IgnorePatterns = new HashSet<string>();
        }
    }
}
