namespace GerbilLib
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    ///   An MPAA rating, for the given movie title.
    /// </summary>
    public class MpaaRating : IMediaItem
    {
        #region Non-Public Members

        private static readonly string MpaaRatingsFilename = "mpaa-ratings-reasons.list";

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [progress event].
        /// </summary>
        public static event EventHandler<ProgressEventArgs> ProgressEvent;

        #endregion

        #region Properties

        /// <summary>
        ///   Gets or sets the movie title for this rating.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        ///   Gets or sets the year that this movie was released.
        /// </summary>
        public int Year { get; set; }
        
        /// <summary>
        ///   Gets or sets the sorting weight.
        /// </summary>
        public int SortWeight { get; set; }

        /// <summary>
        ///   Gets or sets the MPAA rating for this movie.
        /// </summary>
        public ContentRating Rating { get; set; }

        /// <summary>
        ///   Gets or sets the MPAA rating reason for this movie.
        /// </summary>
        public string RatingReason { get; set; }

        /// <summary>
        /// Matches one record: "MV: " title on one line, then a "RE: " line starting "Rated "; the
        /// rating is the first non-space token after "Rated", so "Rated PG-13 for violence" gives
        /// Rating "PG-13" and RatingReason the whole text from "Rated".
        /// </summary>
        private readonly Regex regexMpaaRating = new Regex(@"MV: (?<MovieTitle>.*)\nRE: (?<RatingReason>Rated (?<Rating>\S+).*)");
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="MpaaRating" /> class.
        /// </summary>
        /// <param name="input">The input.</param>
        public MpaaRating(string input)
        {
            // A record with no match leaves every group empty, so Title is an empty string;
            // LoadMpaaRatings skips such items by that empty title.
            GroupCollection g = regexMpaaRating.Match(input).Groups;
            
            this.Title  = g["MovieTitle"].Value;
            this.RatingReason = g["RatingReason"].Value;
            this.Rating = GetMpaaRating(g["Rating"].Value);

            // The year comes from the whole record, not only the title group; if nothing matches
            // or parsing fails, Year stays 0.
            GroupCollection g2 = MediaItem.RegexLastYear.Match(input).Groups;

            int year = 0;
            int.TryParse(g2[0].Value, out year);
            Year = year;
        }

        /// <summary>
        /// Only the exact upper-case tokens below are recognised; any other token, including an
        /// empty one, maps to ContentRating.Unknown.
        /// </summary>
        private ContentRating GetMpaaRating(string p)
        {
            switch (p)
            {
                case "G":
                    return ContentRating.G;

                case "PG":
                    return ContentRating.PG;

                case "PG-13":
                    return ContentRating.PG13;

                case "R":
                    return ContentRating.R;

                case "NC-17":
                    return ContentRating.NC17;

                default:
                    return ContentRating.Unknown;
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return this.Title;
        }

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <returns></returns>
        public static bool FileExists()
        {
            // The path is relative, so it resolves against the process working directory, the same
            // place LoadMpaaRatings reads from.
            return File.Exists(MpaaRatingsFilename);
        }

        /// <summary>
        /// Loads the mpaa ratings.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, System.Collections.Generic.HashSet<IMediaItem>> LoadMpaaRatings()
        {
            Logger.LogMessage("Loading movie titles and their MPAA ratings information...", LoggingLevel.Info);

            var stopWatch           = new Stopwatch();
            var mpaaRatings         = new Dictionary<string, System.Collections.Generic.HashSet<IMediaItem>>();

            var percentage          = 0;
            var percentagePrevious  = 0;

            stopWatch.Start();

            // Reports 0% before reading so listeners can reset; the sender is null whenever no
            // specific rating goes with the report.
            UpdateProgress(null, 0);

            // Read in the movie titles and their associated MPAA movie ratings from the filename.
            string[] inputs;
            using (var stream = new StreamReader(MpaaRatingsFilename))
            {
                // Records in the file are separated by a long dashed line; empty pieces between
                // separators are dropped so they do not become empty records.
                inputs = stream.ReadToEnd().Split(new[] { "-------------------------------------------------------------------------------" }, StringSplitOptions.RemoveEmptyEntries);
            }
            var count = inputs.Count();

            for (var x = 0; x < count; x++)
            {
                var item = new MpaaRating(inputs[x]);

                if (!string.IsNullOrEmpty(item.Title))
                {
                    // Titles that clean to the same key share one set, so one key can hold several
                    // ratings, for example releases from different years.
                    var cleanedTitle = MediaItem.GetCleanTitle(item.Title);

                    HashSet<IMediaItem> hashsetMpaaRating = null;

                    // Remember the full movie title to rating information.
                    if (!mpaaRatings.ContainsKey(cleanedTitle))
                    {
                        hashsetMpaaRating = new HashSet<IMediaItem>();
                        hashsetMpaaRating.Add(item);

                        mpaaRatings.Add(cleanedTitle, hashsetMpaaRating);
                    }
                    else
                    {
                        hashsetMpaaRating = mpaaRatings[cleanedTitle];
                        hashsetMpaaRating.Add(item);
                    }
                }

                // Integer division on the zero-based index means the loop itself never reports
                // 100; with 200 records, index 2 gives 1% and index 199 gives 99%.
                percentage = (x * 100) / count;

                // Raises the event only when the whole percentage changes, so there are at most
                // about 100 events whatever the record count.
                if (percentage != percentagePrevious)
                {
                    percentagePrevious = percentage;

                    UpdateProgress(item, percentagePrevious);
                }
            }

            // The final 100% is sent here, after the loop, together with the timing log.
            UpdateProgress(null, 100);

            stopWatch.Stop();

            Logger.LogMessage(string.Format("Loaded {0} movie titles and their MPAA ratings information in {1:F} seconds!", mpaaRatings.Count, stopWatch.ElapsedMilliseconds / 1000.0), LoggingLevel.Info);
            
            return mpaaRatings;
        }

        /// <summary>
        /// Updates the progress.
        /// </summary>
        /// <param name="rating">The rating.</param>
        /// <param name="percentage">The percentage.</param>
        public static void UpdateProgress(MpaaRating rating, int percentage)
        {
            // With no subscribers the handler field is null, so this check prevents a
            // NullReferenceException.
            if (ProgressEvent != null)
            {
                ProgressEvent(rating, new ProgressEventArgs(percentage));
            }
        }

        #endregion
    }

    /// <summary>
    /// ProgressEventArgs, for updating progress information.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the percentage.
        /// </summary>
        /// <value>
        /// The percentage.
        /// </value>
        public int Percentage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressEventArgs"/> class.
        /// </summary>
        /// <param name="percentage">The percentage.</param>
        public ProgressEventArgs(int percentage)
        {
            this.Percentage = percentage;
        }
    }
}
