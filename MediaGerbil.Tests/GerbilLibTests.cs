/*
 * Unit tests for the GerbilLib parsing, matching and list code: they write small ratings files,
 * build TMDb results and media items in memory, and check the parsed titles, years, groupings,
 * sort orders and raised events. Tests that subscribe to the static progress and log events remove
 * their handlers in finally blocks, so a failed assertion leaves no handler behind for later
 * tests. File tests work inside a WorkingFolder scope, and cross-thread list tests run inside
 * UiThread.Run and pump until the expected count arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using DiffMatchPatch;
using GerbilLib;
using Xunit;

namespace MediaGerbil.Tests
{
    public class GerbilLibTests
    {
        /// <summary>
        /// A header row, then rows of distribution, votes, rank and title. Two movie rows share the
        /// clean title "the thing", and the quoted and (VG) rows go to the series and video game
        /// loaders.
        /// </summary>
        private const string RatingsList =
            "New  Distribution  Votes  Rank  Title\n" +
            "      0000000125  1234567   9.2  The Shawshank Redemption (1994)\n" +
            "      0000000124   100000   7.5  28 Weeks Later (2007)\n" +
            "      0000000133    50000   6.0  The Thing (1982)\n" +
            "      0000000133    40000   5.2  The Thing (2011)\n" +
            "      0000000125    20000   8.9  \"Friends\" (1994)\n" +
            "      0000000125     2000   8.1  \"Friends\" (1994) {The One Where It All Began (#1.1)}\n" +
            "      0000000125    30000   8.7  Halo 3 (2007) (VG)\n";

        /// <summary>
        /// Builds a bare MediaItem with no Path. The default weight of 0 sorts after the -1 given
        /// to the light item below.
        /// </summary>
        private static MediaItem Item(string title, int year, int sortWeight = 0)
        {
            return new MediaItem { Title = title, Year = year, SortWeight = sortWeight };
        }

        [Fact]
        public void LoadImdbRatings_GroupsEachKindByCleanTitle_WithProgressAndLog()
        {
            // The ratings file name is relative, so it resolves against whatever directory is
            // current while the WorkingFolder is alive.
            using (new WorkingFolder())
            {
                File.WriteAllText(ImdbRating.ImdbRatingsFilename, RatingsList);
                var progress = new List<int>();
                var log = new List<LogEventArgs>();
                EventHandler<ProgressEventArgs> onProgress = (sender, e) => progress.Add(e.Percentage);
                EventHandler<LogEventArgs> onLog = (sender, e) => log.Add(e);
                ImdbRating.ProgressEvent += onProgress;
                Logger.LogMessageEvent += onLog;
                try
                {
                    // Four movie rows collapse to three keys. Clean titles drop the year and lower
                    // the case, so both The Thing rows share one key, and the quoted and (VG) rows
                    // stay out.
                    var movies = ImdbRating.LoadImdbMovieRatings();
                    Assert.Equal(new[] { "28 weeks later", "the shawshank redemption", "the thing" }, movies.Keys.OrderBy(k => k));
                    Assert.Equal(new[] { 1982, 2011 }, movies["the thing"].Select(m => m.Year).OrderBy(y => y));
                    Assert.Equal(0, progress.First());
                    Assert.Equal(100, progress.Last());
                    // The logged count is 3, the number of grouped keys, not the four movie rows.
                    Assert.Contains(log, e => e.Message.StartsWith("Loaded 3 movie titles") && e.LoggingLevel == LoggingLevel.Info);

                    var series = ImdbRating.LoadImdbSeriesRatings();
                    // Single on both levels expects one group with one rating, so the episode row
                    // with its braced part must not load as a series.
                    var friends = (ImdbRating)series.Single().Value.Single();
                    // Title keeps the raw text with quotes and year; only the dictionary key is
                    // cleaned.
                    Assert.Equal("\"Friends\" (1994)", friends.Title);

                    var games = ImdbRating.LoadImdbVideoGameRatings();
                    Assert.Equal("Halo 3 (2007) (VG)", games.Single().Value.Single().Title);
                }
                finally
                {
                    ImdbRating.ProgressEvent -= onProgress;
                    Logger.LogMessageEvent -= onLog;
                }
            }
        }

        [Fact]
        public void GetImdbRating_ParsesOneLine_AndSkipsLinesThatAreNotRatings()
        {
            // Fields follow the column order distribution, votes, rank, title, and the year comes
            // from the parentheses at the end of the title.
            var rating = ImdbRating.GetImdbRating("      0000000124   100000   7.5  28 Weeks Later (2007)");

            Assert.Equal("28 Weeks Later (2007)", rating.Title);
            Assert.Equal(7.5f, rating.Rating);
            Assert.Equal(100000, rating.Votes);
            Assert.Equal(2007, rating.Year);
            Assert.Equal("0000000124", rating.Distribution);
            // The header row is not a rating and yields null.
            Assert.Null(ImdbRating.GetImdbRating("New  Distribution  Votes  Rank  Title"));
            // With both flags set, an episode row, whose title carries a braced part, also yields
            // null.
            Assert.Null(ImdbRating.GetImdbRating("      0000000125     2000   8.1  \"Friends\" (1994) {Pilot (#1.1)}", true, true));
        }

        [Fact]
        public void LoadMpaaRatings_ReadsTheRecordsBetweenDashedLines()
        {
            // Records are separated by lines of 79 dashes, and the text above the first such line
            // is the list heading.
            string line = new string('-', 79) + "\n";
            using (new WorkingFolder())
            {
                File.WriteAllText("mpaa-ratings-reasons.list", "MPAA RATINGS REASONS LIST\n" + line +
                    "MV: Inception (2010)\nRE: Rated PG-13 for sequences of violence and action throughout.\n" + line +
                    "MV: Inception (2010)\nRE: Rated NC-17 for a made-up reason.\n" + line +
                    "MV: Up (2009)\nRE: Rated PG for some peril and action.\n" + line);

                var ratings = MpaaRating.LoadMpaaRatings();

                // Both Inception records clean to the key "inception", so that key holds two
                // ratings and the dictionary has two keys in all.
                Assert.Equal(new[] { "inception", "up" }, ratings.Keys.OrderBy(k => k));
                var inception = ratings["inception"].Cast<MpaaRating>().OrderBy(r => r.Rating).ToList();
                // Ordering by the Rating enum puts PG-13 ahead of NC-17, so index 0 is the record
                // with the PG-13 reason.
                Assert.Equal(ContentRating.PG13, inception[0].Rating);
                Assert.Equal(ContentRating.NC17, inception[1].Rating);
                Assert.Equal("Rated PG-13 for sequences of violence and action throughout.", inception[0].RatingReason);
                Assert.Equal(2010, inception[0].Year);
                Assert.Equal(ContentRating.PG, ratings["up"].Cast<MpaaRating>().Single().Rating);
            }
        }

        [Fact]
        public void TmdbItem_GroupsImagesById_AndReadsTheMovieData()
        {
            // Makes one size of one image. Entries sharing an id should become a single poster or
            // backdrop, with each size placed by its size string.
            Func<string, string, string, OpenSearchDescriptionMovieImage> image = (id, type, size) =>
                new OpenSearchDescriptionMovieImage { id = id, type = type, size = size, url = "http://images.example/" + id + size, width = 10, height = 15 };
            var movie = new OpenSearchDescriptionMovie
            {
                name = "Inception",
                url = "http://www.themoviedb.org/movie/27205",
                certification = "PG-13",
                released = "2010-07-16",
                runtime = "148",
                last_modified_at = "2011-01-02 03:04:05",
                categories = new[]
                {
                    new OpenSearchDescriptionMovieCategory { type = "genre", name = "Action" },
                    new OpenSearchDescriptionMovieCategory { type = "keyword", name = "dream" },
                    new OpenSearchDescriptionMovieCategory { type = "genre", name = "Thriller" },
                },
                images = new[]
                {
                    image("a", "poster", "original"), image("a", "poster", "thumb"), image("a", "poster", "w342"),
                    image("b", "backdrop", "w1280"), image("b", "backdrop", "huge"),
                },
            };

            var item = new TmdbItem(movie);

            // The three entries with id a form one poster, and the two with id b form one
            // backdrop.
            var poster = item.Posters.Single();
            Assert.Equal(3, poster.Images.Count);
            Assert.Equal(new Uri("http://images.example/athumb"), poster.Thumb.Url);
            Assert.NotNull(poster.Original);
            Assert.NotNull(poster.W342);
            // None of poster a's sizes fills Mid, so it stays null.
            Assert.Null(poster.Mid);
            var backdrop = item.Backdrops.Single();
            Assert.Equal(2, backdrop.Images.Count);
            Assert.NotNull(backdrop.W1280);
            // Only categories of type genre are kept, in their given order, and the keyword is
            // dropped.
            Assert.Equal(new[] { "Action", "Thriller" }, item.Genres);
            // The certification, release and runtime strings come back as a ContentRating, a date
            // and a number.
            Assert.Equal(ContentRating.PG13, item.ContentRating);
            Assert.Equal(new DateTime(2010, 7, 16), item.Released);
            Assert.Equal(148, item.Runtime);
        }

        [Fact]
        public void SortWeightComparer_OrdersByWeightTitleYearInPathThenYear()
        {
            var older = Item("The Thing (1982)", 1982);
            var newer = Item("The Thing (2011)", 2011);
            var light = Item("Zodiac (2007)", 2007, -1);
            var other = Item("Alien (1979)", 1979);
            var items = new List<IMediaItem> { newer, other, older, light };

            // With false, light (weight -1) leads, Alien follows, then the 1982 The Thing before
            // the 2011 one.
            items.Sort(new IMediaItemSortWeightComparer(false));
            Assert.Equal(new IMediaItem[] { light, other, older, newer }, items);

            // With true, the two The Thing items swap, putting the 2011 one first.
            items.Sort(new IMediaItemSortWeightComparer(true));
            Assert.Equal(new IMediaItem[] { light, other, newer, older }, items);

            // Passing 1982 as the year brings the 1982 item ahead again, even with the newer-year
            // flag on.
            items.Sort(new IMediaItemSortWeightComparer(true, 1982));
            Assert.Equal(new IMediaItem[] { light, other, older, newer }, items);
        }

        [Fact]
        public void EqualityComparers_CompareExactTitles_AndPathsInAnyCase()
        {
            var titles = new IMediaItemEqualityComparer();
            // Titles compare as exact strings across item types, so a MediaItem equals an
            // ImdbRating with the same Title, but a case difference makes them unequal.
            Assert.True(titles.Equals(Item("Up (2009)", 2009), new ImdbRating { Title = "Up (2009)" }));
            Assert.False(titles.Equals(Item("Up (2009)", 2009), Item("up (2009)", 2009)));

            // Paths compare regardless of case, and equal paths must hash alike or a hashed
            // collection would keep both.
            var paths = new MediaItemEqualityComparer();
            var a = new MediaItem { Path = "/Media/Up.avi" };
            var b = new MediaItem { Path = "/media/up.AVI" };
            Assert.True(paths.Equals(a, b));
            Assert.Equal(paths.GetHashCode(a), paths.GetHashCode(b));
            Assert.False(paths.Equals(a, new MediaItem { Path = "/media/down.avi" }));
        }

        [Fact]
        public void GetCleanTitle_AppliesEachOptionAsItIsSet()
        {
            var options = new TitleCleaningOptions();
            options.IgnorePatterns.Add("dvdrip");
            // Only the ignore pattern applies: DVDRip is removed although its case differs from
            // dvdrip, and the periods, year and empty brackets stay.
            Assert.Equal("The.Matrix.(1999).[]", MediaItem.GetCleanTitle("The.Matrix.(1999).[DVDRip]", options));

            options.StripYearFromTitle = options.ReplacePeriodsWithSpaces = options.RemoveBrackets = true;
            // "The.Matrix.(1999).[]" loses the year to give "The.Matrix..[]". Periods become
            // spaces, the brackets go, and the space run collapses and is trimmed to "The Matrix".
            Assert.Equal("The Matrix", MediaItem.GetCleanTitle("The.Matrix.(1999).[DVDRip]", options));
            // The one-argument overload uses the default options and lowers the case.
            Assert.Equal("28 weeks later", MediaItem.GetCleanTitle("28 Weeks Later (2007)"));
            // The lookarounds keep the parentheses out of the match, so only the four digits are
            // returned.
            Assert.Equal("2007", MediaItem.RegexLastYear.Match("      0000000124   100000   7.5  28 Weeks Later (2007)").Value);
        }

        [Fact]
        public void AsyncBindingList_ItemsFromAWorkerReachTheListOnTheUiThread_AndSortByAProperty()
        {
            UiThread.Run(() =>
            {
                var list = new AsyncBindingList<MediaItem>();
                var worker = new Thread(() =>
                {
                    list.Add(Item("Up", 2009));
                    list.Add(Item("Alien", 1979));
                    list.Add(Item("Zodiac", 2007));
                });
                worker.Start();
                // The adds run on another thread, so the test pumps the UI thread until all three
                // arrive instead of reading the count at once.
                UiThread.PumpUntil(() => list.Count == 3);
                Assert.Equal(new[] { "Up", "Alien", "Zodiac" }, list.Select(m => m.Title));

                var remover = new Thread(() => list.RemoveAt(0));
                remover.Start();
                UiThread.PumpUntil(() => list.Count == 2);
                Assert.Equal(new[] { "Alien", "Zodiac" }, list.Select(m => m.Title));

                // BindingList exposes ApplySort only through IBindingList, hence the cast.
                IBindingList bindingList = list;
                bindingList.ApplySort(TypeDescriptor.GetProperties(typeof(MediaItem))["Year"], ListSortDirection.Descending);
                // Descending by Year puts Zodiac (2007) before Alien (1979).
                Assert.Equal(new[] { "Zodiac", "Alien" }, list.Select(m => m.Title));
                Assert.True(bindingList.IsSorted);
            });
        }

        [Fact]
        public void Logger_RaisesTheMessageWithItsLevel()
        {
            LogEventArgs received = null;
            EventHandler<LogEventArgs> onLog = (sender, e) => received = e;
            Logger.LogMessageEvent += onLog;
            try
            {
                Logger.LogMessage("disk full", LoggingLevel.Warn);
            }
            finally
            {
                Logger.LogMessageEvent -= onLog;
            }

            // The test reads received right after LogMessage returns, so it relies on the event
            // being raised before that call ends.
            Assert.Equal("disk full", received.Message);
            Assert.Equal(LoggingLevel.Warn, received.LoggingLevel);
        }

        [Fact]
        public void Diff_EqualsHashesAndPrints()
        {
            var diff = new Diff(Operation.Insert, "a\nb");

            // Equality and the hash depend on both operation and text, so the same text under
            // Delete is unequal.
            Assert.Equal(new Diff(Operation.Insert, "a\nb"), diff);
            Assert.Equal(new Diff(Operation.Insert, "a\nb").GetHashCode(), diff.GetHashCode());
            Assert.NotEqual(new Diff(Operation.Delete, "a\nb"), diff);
            // ToString shows a newline in the text as a pilcrow.
            Assert.Equal("Diff(Insert,\"a\u00b6b\")", diff.ToString());
        }
    }
}
