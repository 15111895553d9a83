using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace GerbilLib
{
    public class ImdbRating : IMediaItem
    {
        public static readonly string ImdbRatingsFilename = "ratings.list";

        public static event EventHandler<ProgressEventArgs> ProgressEvent;

        /// <summary>
        /// A ratings line is whitespace, a ten-character vote distribution, the vote count, the
        /// rank, then the title with its year. Lines that don't match leave Title empty, and
        /// GetImdbRating skips them.
        /// </summary>
        private static Regex ratingsRegex = new Regex(@"\s+(?<Distribution>.{10})\s+(?<Votes>\d+)\s+(?<Rank>\d+.\d+)\s+(?<Title>.*)");

        // IMDB's Movie Title: i.e. "My Movie Title (2011)"
        public string Title { get; set; }
        public int Year { get; set; }
        public int SortWeight
        {
            get;
            set;
        }

        // IMDB's Rating/Rank: i.e. 6.3 or 9.1
        public float Rating { get; set; }

        // IMDB's Number of Votes Cast: i.e. 17223
        public int Votes { get; set; }

        public string Distribution { get; set; }

        public override string ToString()
        {
            return Title;
        }
        public static bool FileExists()
        {
            return File.Exists(ImdbRatingsFilename);
        }

        public static Dictionary<string, HashSet<IMediaItem>> LoadImdbMovieRatings()
        {
            return LoadImdbRatings(loadMovies: true);
        }

        public static Dictionary<string, HashSet<IMediaItem>> LoadImdbSeriesRatings()
        {
            return LoadImdbRatings(loadSeries: true);
        }

        public static Dictionary<string, HashSet<IMediaItem>> LoadImdbVideoGameRatings()
        {
            return LoadImdbRatings(loadVideoGames: true);
        }

        /// <summary>
        /// Each public loader sets exactly one flag. Any load that is not movies is logged as "tv
        /// series", including video games.
        /// </summary>
        private static Dictionary<string, HashSet<IMediaItem>> LoadImdbRatings(bool loadMovies = false, bool loadSeries = false, bool loadVideoGames = false)
        {
            if (loadMovies)
            {
                Logger.LogMessage("Loading movie titles and their IMDb ratings information...", LoggingLevel.Info);
            }
            else
            {
                Logger.LogMessage("Loading tv series titles and their IMDb ratings information...", LoggingLevel.Info);
            }

            var timer = new System.Diagnostics.Stopwatch();
            var movies = new Dictionary<string, HashSet<IMediaItem>>();

            timer.Start();
            UpdateProgress(null, 0);

            var fileInfo = new FileInfo(ImdbRatingsFilename);
            var fileSize = fileInfo.Length;
            long sum = 0;
            // Progress counts characters without line breaks against the file's byte length, so it
            // is approximate. For example, 50,000 characters read of a 1,000,000-byte file gives
            // 5.
            int oldProgress = 0
                , progress = 0
                ;
            ImdbRating rating = null;
            var line = string.Empty;

            using (var reader = new StreamReader(ImdbRatingsFilename))
            {
                // Due to the large amount of data that will be stored in memory from the IMDB raings/votes list and that IMediaItem.GetHashCode() doesn't
                // seem to work with strings as expected, make the underlying data structure a hash of the IMDB title.
                // Then make an equality comparer to grab the 1 item that matches the MyTitle.
                var myTitleEquals = new IMediaItemEqualityComparer();

                // An empty file never enters the loop, so the division by fileSize never sees
                // zero.
                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();

                    rating = GetImdbRating(line, loadMovies, loadSeries, loadVideoGames);

                    if (rating != null && !string.IsNullOrEmpty(rating.Title))
                    {
                        var cleanTitle = MediaItem.GetCleanTitle(rating.Title);
                        HashSet<IMediaItem> items = null;

                        // Entries are grouped by clean title. Within a group, the first rating
                        // with a given exact Title is kept and later duplicates are dropped.
                        if (!movies.ContainsKey(cleanTitle))
                        {
                            items = new HashSet<IMediaItem>();
                            items.Add(rating);
                            movies.Add(cleanTitle, items);
                        }
                        else
                        {
                            items = movies[cleanTitle];
                            // Contains with a comparer scans the whole set, so each check costs
                            // the size of the group.
                            if (!items.Contains(rating, myTitleEquals))
                            {
                                items.Add(rating);
                            }
                        }
                    }

                    sum += line.Length;
                    progress = (int)((sum * 100) / fileSize);

                    // The event fires only when the whole percentage changes, so there are at most
                    // about a hundred updates per load. It carries the current line's rating,
                    // which may be null.
                    if (progress != oldProgress)
                    {
                        oldProgress = progress;
                        ImdbRating.UpdateProgress(rating, oldProgress);
                    }
                }
            }

            // Listeners always get a final 100, even if it was already reported.
            ImdbRating.UpdateProgress(null, 100);
            timer.Stop();

            Logger.LogMessage(string.Format("Loaded {0} {1} titles and their IMDB ratings information in {2:F} seconds!", movies.Count, (loadMovies ? "movie" : "tv series"), timer.ElapsedMilliseconds / 1000.0), LoggingLevel.Info);
            return movies;
        }

        public static ImdbRating GetImdbRating(string input, bool returnMovies = true, bool returnSeries = false, bool returnVideoGames = false)
        {
            var groups = ImdbRating.ratingsRegex.Match(input).Groups;

            if (string.IsNullOrEmpty(groups["Title"].Value))
            {
                return null;
            }

            // Tv episode
            if (groups["Title"].Value.Contains("#"))
            {
                return null;
            }

            // A title starting with a quote is a series and one ending in "(VG)" is a video game.
            // Anything else counts as a movie.
            if (!returnSeries && groups["Title"].Value.StartsWith("\""))
            {
                return null;
            }

            if (!returnVideoGames && groups["Title"].Value.EndsWith("(VG)"))
            {
                return null;
            }

            if (!returnMovies && !groups["Title"].Value.StartsWith("\"") && !groups["Title"].Value.EndsWith("(VG)"))
            {
                return null;
            }

            var rating = new ImdbRating();
            rating.Title = groups["Title"].Value;
            // The rank is parsed with the invariant culture, so "6.3" reads as 6.3 under any
            // locale.
            rating.Rating = float.Parse(groups["Rank"].Value, CultureInfo.InvariantCulture);
            rating.Votes = int.Parse(groups["Votes"].Value);
            rating.Distribution = groups["Distribution"].Value;


            // Parse theh title and year separately
            // Since some titles (like 28 Weeks Later (2007)) contain a year in the name, be sure to grab only the last found year.
            var lastTitleMatch = MediaItem.RegexLastYear.Match(input).Groups;
            int year = 0;
            // If nothing matches, TryParse fails and Year is left at 0.
            Int32.TryParse(lastTitleMatch[0].Value, out year);
            rating.Year = year;

            return rating;
        }

        /// <summary>
        /// Updates any event listeners of the ImdbRating with a description and progress counter.
        /// </summary>
        /// <param name="rating">
        /// The ImdbRating whose progress is to be described. This can be null if until a specific item is being processed.
        /// </param>
        public static void UpdateProgress(ImdbRating rating, int percentage)
        {
            if (ProgressEvent != null)
            {
                ProgressEvent(rating, new ProgressEventArgs(percentage));
            }
        }
    }

    /// <summary>
    /// Two items are equal when their Title strings match exactly.
    /// </summary>
    public class IMediaItemEqualityComparer : IEqualityComparer<IMediaItem>
    {
        public bool Equals(IMediaItem x, IMediaItem y)
        {
            return x.Title == y.Title;
        }

        public int GetHashCode(IMediaItem obj)
        {
            return obj.GetHashCode();
        }
    }
    /// <summary>
    /// Orders by SortWeight, then title, then a year matching YearInPath, then release year.
    /// </summary>
    public class IMediaItemSortWeightComparer : Comparer<IMediaItem>
    {
        private bool SortByNewestYear
        {
            get;
            set;
        }
        private int YearInPath
        {
            get;
            set;
        }

        public IMediaItemSortWeightComparer(bool sortByNewestYear)
        {
            this.SortByNewestYear = sortByNewestYear;
        }

        public IMediaItemSortWeightComparer(bool sortByNewestYear, int yearInPath)
        {
            this.SortByNewestYear = sortByNewestYear;
            this.YearInPath = yearInPath;
        }

        public override int Compare(IMediaItem x, IMediaItem y)
        {
            // The same reference short-circuits to equal.
            if (x == y)
            {
                return 0;
            }

            // First sort by their sort weight
            if (x.SortWeight.CompareTo(y.SortWeight) != 0)
            {
                return x.SortWeight.CompareTo(y.SortWeight);
            }

            // If the titles differ, sort by them
            if (MediaItem.GetCleanTitle(x.Title).CompareTo(MediaItem.GetCleanTitle(y.Title)) != 0)
            {
                // Clean titles decide whether two titles differ, but the raw titles decide the
                // order.
                return (x.Title.CompareTo(y.Title));
            }

            // Sort by a year in path if this is not zero
            // 0 is the case in tv episodes.
            if (YearInPath != 0 && YearInPath == x.Year && YearInPath != y.Year)
            {
                return -1;
            }
            else if (YearInPath != 0 && YearInPath == y.Year && YearInPath != x.Year)
            {
                return 1;
            }

            // Then sort by release date
            if (SortByNewestYear)
            {
                // The result is negated so newer years come first, e.g. 2011 before 2007.
                return -x.Year.CompareTo(y.Year);
            }
            else
            {
                return x.Year.CompareTo(y.Year);
            }

        }
    }
}
