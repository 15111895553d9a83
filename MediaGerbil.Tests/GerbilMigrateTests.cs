/*
 * Round-trip and upgrade tests for the saved preferences and the media items cache. Each test
 * writes an XML file under a WorkingFolder, loads it through PreferencesHelper or MediaItemsCache,
 * and checks the values, the upgrade and error flags, and the .orig backups left beside the file.
 * Old-schema files must load with their values kept and newer settings at their defaults.
 * Unreadable files must give null and still be replaceable by a save.
 */
using System.IO;
using System.Linq;
using GerbilLib;
using GerbilMigrate;
using Xunit;

namespace MediaGerbil.Tests
{
    public class GerbilMigrateTests
    {
        /// <summary>
        /// Both names are relative and resolve against the current directory.
        /// </summary>
        private const string PreferencesFile = "MediaGerbilPreferences.xml";
        private const string CacheFile = "MediaGerbilMediaItemsCache.xml";

        /// <summary>
        /// A preferences file as the older versions wrote it: 0.1.0 kept plain paths, and neither
        /// had IgnoredDirectories or UseYearInParentOnly.
        /// </summary>
        private static string OldPreferences(string mediaDirectories)
        {
            // The values differ from the constructor defaults (IMDb list source, StopAtFirstMatch,
            // threshold 0.2, only xvid ignored), so the test can tell loaded values from defaults.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Preferences>\n" +
                "  <MediaDirectories>" + mediaDirectories + "</MediaDirectories>\n  <ExcludedMediaDirectories />\n" +
                "  <MediaFileExtensions><string>.avi</string></MediaFileExtensions>\n" +
                "  <TitleMatchingOptions><TitleMatchSource>IMDbRatingsList</TitleMatchSource><TitleSortOption>StopAtFirstMatch</TitleSortOption>" +
                "<SortByNewerYear>true</SortByNewerYear><UseYearInPath>true</UseYearInPath></TitleMatchingOptions>\n" +
                "  <TitleCleaningOptions><IgnorePatterns><string>xvid</string></IgnorePatterns><StripYearFromTitle>false</StripYearFromTitle>" +
                "<ReplacePeriodsWithSpaces>true</ReplacePeriodsWithSpaces><RemoveBrackets>false</RemoveBrackets></TitleCleaningOptions>\n" +
                "  <CoverImageOptions><CoverImageSource>IMDb</CoverImageSource><AlwaysShowImagePicker>true</AlwaysShowImagePicker>" +
                "<CoverImagePreviewSize>Mid</CoverImagePreviewSize><CoverImageDefaultSize>Poster</CoverImageDefaultSize></CoverImageOptions>\n" +
                "  <DiffMatchPatchMatchThreshhold>0.2</DiffMatchPatchMatchThreshhold>\n</Preferences>\n";
        }

        [Fact]
        public void Preferences_SavedThenLoaded_ComeBackAsTheyWere()
        {
            using (new WorkingFolder())
            {
                // Each setting moves away from its default, so the round trip shows it was written
                // and read back.
                var saved = new Preferences();
                saved.MediaDirectories.Add(new MediaDirectory("/media/tv", MediaType.TV));
                saved.ExcludedMediaDirectories.Add(new MediaDirectory("/media/tv/extras", MediaType.Movie));
                saved.MediaFileExtensions.Add(".mkv");
                saved.IgnoredDirectories.Add("Samples");
                // Dropping a default pattern shows that the loaded set replaces the constructor's
                // defaults; if they were merged, x264 would return and SetEquals would fail.
                saved.TitleCleaningOptions.IgnorePatterns.Remove("x264");
                saved.TitleCleaningOptions.IgnorePatterns.Add("custom");
                saved.TitleMatchingOptions.UseYearInParentOnly = true;
                saved.CoverImageOptions.CoverImageDefaultSize = TmdbImage.ImageSize.Poster;
                saved.DiffMatchPatchMatchThreshhold = 0.3f;

                PreferencesHelper.SavePreferences(saved);
                Preferences loaded = PreferencesHelper.LoadPreferences();

                // MediaDirectory.Equals compares only Path, so the list comparison below cannot
                // catch a lost MediaType, and this line checks it separately.
                Assert.Equal(MediaType.TV, loaded.MediaDirectories.Single().MediaType);
                Assert.Equal(saved.MediaDirectories, loaded.MediaDirectories);
                Assert.Equal(saved.ExcludedMediaDirectories, loaded.ExcludedMediaDirectories);
                Assert.Equal(new[] { ".mkv" }, loaded.MediaFileExtensions);
                Assert.Equal(new[] { "Samples" }, loaded.IgnoredDirectories);
                // SetEquals ignores order, which a HashSet does not keep.
                Assert.True(saved.TitleCleaningOptions.IgnorePatterns.SetEquals(loaded.TitleCleaningOptions.IgnorePatterns));
                Assert.Equal(saved.TitleCleaningOptions.IgnorePatterns.Count, loaded.TitleCleaningOptions.IgnorePatterns.Count);
                Assert.True(loaded.TitleMatchingOptions.UseYearInParentOnly);
                Assert.Equal(TmdbImage.ImageSize.Poster, loaded.CoverImageOptions.CoverImageDefaultSize);
                Assert.Equal(0.3f, loaded.DiffMatchPatchMatchThreshhold);
                Assert.False(loaded.UpgradedSchemaVersion);
                Assert.False(loaded.DeserializedWithErrors);
                // A file already in the current schema leaves no .orig backup.
                Assert.Empty(Directory.GetFiles(".", "*.orig.*"));
            }
        }

        /// <summary>
        /// A plain string path is the 0.1.0 form and expects two kept originals, .orig.0 and
        /// .orig.1, while a MediaDirectory element expects only .orig.0.
        /// </summary>
        [Theory]
        [InlineData("<string>/media/movies</string>", new[] { ".orig.0", ".orig.1" })]
        [InlineData("<MediaDirectory><Path>/media/movies</Path><MediaType>Movie</MediaType></MediaDirectory>", new[] { ".orig.0" })]
        public void Preferences_OfAnOlderSchema_AreUpgradedWhenLoaded(string mediaDirectories, string[] keptOriginals)
        {
            using (new WorkingFolder())
            {
                File.WriteAllText(PreferencesFile, OldPreferences(mediaDirectories));

                Preferences loaded = PreferencesHelper.LoadPreferences();

                Assert.True(loaded.UpgradedSchemaVersion);
                // This equality matches the path only; the next line checks that the plain path
                // became a Movie directory.
                Assert.Equal(new MediaDirectory("/media/movies", MediaType.Movie), loaded.MediaDirectories.Single());
                Assert.Equal(MediaType.Movie, loaded.MediaDirectories.Single().MediaType);
                Assert.Equal(TitleMatchingOptions.TitleMatchSources.IMDbRatingsList, loaded.TitleMatchingOptions.TitleMatchSource);
                Assert.True(loaded.TitleMatchingOptions.UseYearInPath);
                Assert.False(loaded.TitleMatchingOptions.UseYearInParentOnly);
                // Only the file's pattern is kept, with none of the default patterns added.
                Assert.Equal(new[] { "xvid" }, loaded.TitleCleaningOptions.IgnorePatterns);
                Assert.Equal(TmdbImage.ImageSize.Poster, loaded.CoverImageOptions.CoverImageDefaultSize);
                Assert.Equal(0.2f, loaded.DiffMatchPatchMatchThreshhold);
                // IgnoredDirectories and UseYearInParentOnly were absent from the old file and
                // load as empty and false.
                Assert.Empty(loaded.IgnoredDirectories);
                // The last 7 characters are ".orig." plus one digit, e.g. ".orig.0" from
                // MediaGerbilPreferences.xml.orig.0.
                Assert.Equal(keptOriginals, Directory.GetFiles(".", PreferencesFile + ".orig.*").Select(f => f.Substring(f.Length - 7)).OrderBy(f => f));
            }
        }

        [Fact]
        public void Preferences_ThatCannotBeRead_GiveNull_AndCanBeSavedOver()
        {
            using (new WorkingFolder())
            {
                // Well-formed XML with a foreign root is not a preferences file, so loading gives
                // null.
                File.WriteAllText(PreferencesFile, "<Movies><Movie>Up</Movie></Movies>");

                Assert.Null(PreferencesHelper.LoadPreferences());

                // A save must replace the unreadable file, after which it loads.
                PreferencesHelper.SavePreferences(new Preferences());
                Assert.NotNull(PreferencesHelper.LoadPreferences());
            }
        }

        [Fact]
        public void MediaItemsCache_SavedThenLoaded_ComesBack()
        {
            using (new WorkingFolder())
            {
                // The cache is an AsyncBindingList, so save and load run inside UiThread.Run, as
                // in the list tests.
                UiThread.Run(() =>
                {
                    var items = new AsyncBindingList<MediaItem>();
                    items.Add(new MediaItem { Path = "/media/Up.avi", Title = "Up", Year = 2009, SortWeight = 2 });
                    // An item with only a Path checks that a null Title survives the round trip.
                    items.Add(new MediaItem { Path = "/media/unknown.avi" });

                    MediaItemsCache.SaveMediaItems(items);
                    AsyncBindingList<MediaItem> loaded = MediaItemsCache.LoadMediaItemsCache();

                    Assert.Equal(2, loaded.Count);
                    // Comparing arrays checks all four fields in one assertion, for the first item
                    // saved.
                    Assert.Equal(new object[] { "/media/Up.avi", "Up", 2009, 2 }, new object[] { loaded[0].Path, loaded[0].Title, loaded[0].Year, loaded[0].SortWeight });
                    Assert.Null(loaded[1].Title);
                    Assert.Empty(Directory.GetFiles(".", "*.orig.*"));
                });
            }
        }

        [Fact]
        public void MediaItemsCache_OfSchema020_IsUpgradedWhenLoaded()
        {
            using (new WorkingFolder())
            {
                // This older cache has no SortWeight element. Loading upgrades it, keeps a .orig.0
                // copy and leaves SortWeight at 0.
                File.WriteAllText(CacheFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ArrayOfMediaItem>\n" +
                    "  <MediaItem><Path>/media/Up.avi</Path><Title>Up</Title><Year>2009</Year></MediaItem>\n</ArrayOfMediaItem>\n");

                UiThread.Run(() =>
                {
                    MediaItem loaded = MediaItemsCache.LoadMediaItemsCache().Single();

                    Assert.Equal("/media/Up.avi", loaded.Path);
                    Assert.Equal("Up", loaded.Title);
                    Assert.Equal(2009, loaded.Year);
                    Assert.Equal(0, loaded.SortWeight);
                    Assert.True(File.Exists(CacheFile + ".orig.0"));
                });
            }
        }

        /// <summary>
        /// The first cache is cut off mid-element; the second is well formed but holds an unknown
        /// item element. Both must load as null.
        /// </summary>
        [Theory]
        [InlineData("<ArrayOfMediaItem><MediaItem><Path>/media/Up.avi</Path>")]
        [InlineData("<ArrayOfMediaItem><Film><Path>/media/Up.avi</Path></Film></ArrayOfMediaItem>")]
        public void MediaItemsCache_ThatIsBrokenOrOfNoSchema_GivesNull_AndCanBeSavedOver(string cache)
        {
            using (new WorkingFolder())
            {
                File.WriteAllText(CacheFile, cache);

                UiThread.Run(() =>
                {
                    Assert.Null(MediaItemsCache.LoadMediaItemsCache());
                    // There is no assertion: the test passes if writing over the broken file does
                    // not throw.
                    MediaItemsCache.SaveMediaItems(new AsyncBindingList<MediaItem>());
                });
            }
        }
    }
}
