/*
 * Drives the Preferences dialog the way a user would, finding each control by name on the shared
 * UI thread and clicking or typing into it, then reads the preferences back with PreferencesHelper
 * to check what OK saved or Cancel left alone. Each test first enters a fresh WorkingFolder, so
 * the dialog loads defaults or only what the test itself saved there. WithDialog opens the dialog
 * modelessly so the test body can run while it is open. A blocking ShowDialog or message box is
 * handled by starting WatchForms before the blocking call, because its timer ticks inside that
 * modal message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GerbilLib;
using GerbilMigrate;
using Xunit;

namespace MediaGerbil.Tests
{
    public class PreferencesDialogTests
    {
        /// <summary>
        /// Relative name, so it resolves inside the current WorkingFolder; the first test reads it
        /// raw to compare bytes before and after Cancel.
        /// </summary>
        private const string PreferencesFile = "MediaGerbilPreferences.xml";

        /// <summary>
        /// Searches child controls recursively; Single throws when the name matches no control or
        /// several, and the cast throws when the control has another type.
        /// </summary>
        private static T Find<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true).Single();
        }

        private static void Click(Form dialog, string name)
        {
            Find<Button>(dialog, name).PerformClick();
        }

        private static string[] Items(Form dialog, string name)
        {
            // Items go through ToString, so MediaDirectory entries compare as their display text,
            // such as "/media/tv (TV)".
            return Find<ListBox>(dialog, name).Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>
        /// Shows the dialog with the preferences that the start would load, on the given tab.
        /// </summary>
        private static void WithDialog(int tab, Action<PreferencesDialog> use)
        {
            UiThread.Run(() =>
            {
                using (var dialog = new PreferencesDialog())
                {
                    // Show rather than ShowDialog, because ShowDialog would block until closed and
                    // use could never run; the using block disposes the dialog even if use throws.
                    dialog.Show();
                    Find<TabControl>(dialog, "tabControl1").SelectedIndex = tab;
                    use(dialog);
                }
            });
        }

        /// <summary>
        /// Runs the action on every form that opens while the test waits, until it returns true.
        /// </summary>
        private static Timer WatchForms(Func<Form, bool> handle)
        {
            // A Windows Forms timer ticks on the thread that pumps its messages, so it only fires
            // while the UI thread sits in a message loop such as ShowDialog or a message box.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The visible forms are copied to a list first because handle may close a form,
                // which changes Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (handle(form))
                    {
                        // Disposing stops further ticks, and the return skips the remaining forms;
                        // while handle keeps returning false the timer keeps polling every 100 ms.
                        timer.Dispose();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void Start_ShowsTheSavedPreferences_AndCancelClosesWithoutSaving()
        {
            using (new WorkingFolder())
            {
                var saved = new Preferences();
                saved.MediaFileExtensions.Add(".mkv");
                PreferencesHelper.SavePreferences(saved);
                // Snapshot of the saved file; the last assert demands it is unchanged after
                // Cancel, even though the threshold was edited to "0.5".
                string file = File.ReadAllText(PreferencesFile);
                string title = null;
                int tabs = 0;
                string[] extensions = null;

                UiThread.Run(() =>
                {
                    // Started before the entry point because Invoke does not return until the
                    // dialog it opens is closed; on the first tick the preferences dialog is the
                    // only visible form, so it is handled and true ends the watch.
                    WatchForms(form =>
                    {
                        title = form.Text;
                        tabs = Find<TabControl>(form, "tabControl1").TabCount;
                        extensions = Items(form, "lstFileExtensions");
                        Find<TextBox>(form, "txtMatchThreshhold").Text = "0.5";
                        Click(form, "btnCancel");
                        return true;
                    });
                    // Main takes no parameters, hence null arguments; this runs the program's real
                    // start path, which loads the file saved above.
                    typeof(PreferencesDialog).Assembly.EntryPoint.Invoke(null, null);
                });

                Assert.Equal("MediaGerbil Preferences", title);
                Assert.Equal(4, tabs);
                Assert.Equal(new[] { ".mkv" }, extensions);
                Assert.Equal(file, File.ReadAllText(PreferencesFile));
            }
        }

        [Fact]
        public void MediaDirectoriesTab_AddsExcludesIncludesRemovesAndChangesType()
        {
            using (new WorkingFolder())
            {
                WithDialog(0, dialog =>
                {
                    var path = Find<TextBox>(dialog, "txtPath");
                    var included = Find<CheckedListBox>(dialog, "lstMediaDirs");
                    var excluded = Find<CheckedListBox>(dialog, "lstExcludedDirs");
                    // Worked case: " /media/tv " is trimmed to "/media/tv", the third entry is
                    // then a duplicate and dropped, and the list comes out sorted with the default
                    // type Movie.
                    foreach (string directory in new[] { " /media/tv ", "/media/movies", "/media/tv" })
                    {
                        path.Text = directory;
                        Click(dialog, "btnAdd");
                    }
                    Assert.Equal(new[] { "/media/movies (Movie)", "/media/tv (Movie)" }, Items(dialog, "lstMediaDirs"));

                    included.SelectedIndex = 1;
                    Click(dialog, "btnChangeType");
                    Assert.Equal("/media/tv (TV)", included.Items[1].ToString());

                    included.SetItemChecked(0, true);
                    included.SetItemChecked(1, true);
                    // Both checked entries move to the excluded list with their types kept,
                    // leaving the included list empty.
                    Click(dialog, "btnExclude");
                    Assert.Empty(Items(dialog, "lstMediaDirs"));
                    Assert.Equal(new[] { "/media/movies (Movie)", "/media/tv (TV)" }, Items(dialog, "lstExcludedDirs"));

                    excluded.SelectedIndex = 1;
                    // Index 1 is "/media/tv (TV)", which goes back to the included list, so index
                    // 0 is then the movies entry that gets removed.
                    Click(dialog, "btnInclude");
                    excluded.SelectedIndex = 0;
                    Click(dialog, "btnRemoveExcluded");
                    Assert.Empty(Items(dialog, "lstExcludedDirs"));
                    Assert.Equal(new[] { "/media/tv (TV)" }, Items(dialog, "lstMediaDirs"));

                    Click(dialog, "btnOk");
                });

                Preferences loaded = PreferencesHelper.LoadPreferences();
                Assert.Equal(new[] { new MediaDirectory("/media/tv", MediaType.TV) }, loaded.MediaDirectories);
                // The type is asserted on its own, so the test does not depend on whether
                // MediaDirectory equality includes it.
                Assert.Equal(MediaType.TV, loaded.MediaDirectories[0].MediaType);
                Assert.Empty(loaded.ExcludedMediaDirectories);

                // Reopening shows the saved directory; this dialog is only disposed, with no OK
                // click, and nothing reads the file afterwards.
                WithDialog(0, dialog =>
                {
                    var included = Find<CheckedListBox>(dialog, "lstMediaDirs");
                    included.SelectedIndex = 0;
                    Click(dialog, "btnRemove");
                    Assert.Empty(Items(dialog, "lstMediaDirs"));
                });
            }
        }

        [Fact]
        public void MediaDirectoriesTab_ABlankPathGivesAWarning_AndAddsNothing()
        {
            using (new WorkingFolder())
            {
                string warning = null;
                WithDialog(0, dialog =>
                {
                    Find<TextBox>(dialog, "txtPath").Text = "   ";
                    // The dialog itself stays visible and is skipped; the first other visible form
                    // is taken to be the warning, whose title is recorded before it is closed.
                    WatchForms(form =>
                    {
                        if (form == dialog)
                        {
                            return false;
                        }

                        warning = form.Text;
                        form.Close();
                        return true;
                    });
                    // The click blocks in the warning's modal loop until the watcher closes it, so
                    // the list is checked only after that.
                    Click(dialog, "btnAdd");
                    Assert.Empty(Items(dialog, "lstMediaDirs"));
                });

                Assert.Equal("No Media Directory Entered", warning);
            }
        }

        [Fact]
        public void TitleMatchingTab_SetsSourceExtensionsSortingYearAndThreshold()
        {
            using (new WorkingFolder())
            {
                WithDialog(1, dialog =>
                {
                    var source = Find<ComboBox>(dialog, "cmbTitleMatchingSource");
                    Assert.Equal(1, source.SelectedIndex);
                    source.SelectedIndex = 2;
                    // The combo's Tag holds the help text a HelpToolTip shows, read on each hover,
                    // so changing the source changes that text.
                    Assert.Contains("21MB", (string)source.Tag);

                    var extension = Find<TextBox>(dialog, "txtFileExtension");
                    // Like the directories, extensions are deduplicated and sorted: ".mkv",
                    // ".avi", ".mkv" becomes ".avi", ".mkv", so index 1 removes ".mkv".
                    foreach (string text in new[] { ".mkv", ".avi", ".mkv" })
                    {
                        extension.Text = text;
                        Click(dialog, "btnAddFileExtension");
                    }
                    Assert.Equal(new[] { ".avi", ".mkv" }, Items(dialog, "lstFileExtensions"));
                    Find<ListBox>(dialog, "lstFileExtensions").SetSelected(1, true);
                    Click(dialog, "btnRemoveFileExtension");
                    Assert.Equal(new[] { ".avi" }, Items(dialog, "lstFileExtensions"));

                    Assert.True(Find<RadioButton>(dialog, "rbSortByLevenshtein").Checked);
                    Find<RadioButton>(dialog, "rbStopAtFirstMatch").Checked = true;
                    Find<CheckBox>(dialog, "chkSortByNewerYear").Checked = true;

                    var yearInPath = Find<CheckBox>(dialog, "chkUseYearInPath");
                    var parentOnly = Find<CheckBox>(dialog, "chkUseYearInParentOnly");
                    // The parent-only box is disabled until year-in-path is checked, and
                    // unchecking year-in-path both disables and clears it.
                    Assert.False(parentOnly.Enabled);
                    yearInPath.Checked = true;
                    parentOnly.Checked = true;
                    yearInPath.Checked = false;
                    Assert.False(parentOnly.Enabled);
                    Assert.False(parentOnly.Checked);
                    yearInPath.Checked = true;
                    Assert.True(parentOnly.Enabled);
                    parentOnly.Checked = true;

                    // Formatted with the current culture, matching how the dialog parses the box,
                    // so the test passes where the decimal separator is a comma.
                    Find<TextBox>(dialog, "txtMatchThreshhold").Text = 0.25.ToString();
                    Click(dialog, "btnOk");
                    Assert.False(dialog.Visible);
                });

                Preferences loaded = PreferencesHelper.LoadPreferences();
                TitleMatchingOptions matching = loaded.TitleMatchingOptions;
                // Index 2 of the source combo maps to IMDbRatingsList.
                Assert.Equal(TitleMatchingOptions.TitleMatchSources.IMDbRatingsList, matching.TitleMatchSource);
                Assert.Equal(TitleMatchingOptions.TitleSortOptions.StopAtFirstMatch, matching.TitleSortOption);
                Assert.True(matching.SortByNewerYear && matching.UseYearInPath && matching.UseYearInParentOnly);
                Assert.Equal(new[] { ".avi" }, loaded.MediaFileExtensions);
                Assert.Equal(0.25f, loaded.DiffMatchPatchMatchThreshhold);
            }
        }

        [Fact]
        public void TitleCleaningTab_ShowsTheCleanedTestString_AsItsOptionsChange()
        {
            using (new WorkingFolder())
            {
                WithDialog(2, dialog =>
                {
                    var cleaned = Find<Label>(dialog, "lblCleanedString");
                    // The test string is typed into a TextBox despite the lbl prefix; each option
                    // change below updates the cleaned label immediately.
                    Find<TextBox>(dialog, "lblTestString").Text = "The.Matrix.(1999).[DVDRip]";
                    // Trace: periods become spaces, the year is stripped, the default ignore
                    // pattern removes DVDRip and the brackets go, leaving "The Matrix".
                    Assert.Equal("The Matrix", cleaned.Text);

                    Find<TextBox>(dialog, "txtIgnoreString").Text = "matrix";
                    Click(dialog, "btnAddIgnoreString");
                    // The ignore string matches regardless of case, removing "Matrix".
                    Assert.Equal("The", cleaned.Text);

                    var ignored = Find<ListBox>(dialog, "lstIgnoreStrings");
                    ignored.SetSelected(ignored.Items.IndexOf("matrix"), true);
                    ignored.SetSelected(ignored.Items.IndexOf("DVDRip"), true);
                    Click(dialog, "btnRemoveIgnoreString");
                    // With the ignore patterns for "matrix" and "DVDRip" removed, the bracket text
                    // survives and only the bracket characters are stripped.
                    Assert.Equal("The Matrix DVDRip", cleaned.Text);

                    Click(dialog, "btnAddDefaultIgnoreStrings");
                    Assert.Contains("DVDRip", Items(dialog, "lstIgnoreStrings"));
                    Find<CheckBox>(dialog, "chkStripYear").Checked = false;
                    Assert.Equal("The Matrix 1999", cleaned.Text);
                    Find<CheckBox>(dialog, "chkRemoveBrackets").Checked = false;
                    Find<CheckBox>(dialog, "chkReplacePeriods").Checked = false;
                    // "DVDRip" is ignored again after the defaults were re-added, so the brackets
                    // stay but are empty.
                    Assert.Equal("The.Matrix.(1999).[]", cleaned.Text);

                    foreach (string directory in new[] { "Samples", "Extras" })
                    {
                        Find<TextBox>(dialog, "txtIgnoreDir").Text = directory;
                        Click(dialog, "btnAddIgnoreDir");
                    }
                    // The directory list is sorted to "Extras", "Samples", so index 1 removes
                    // "Samples".
                    Find<ListBox>(dialog, "lstIgnoreDirs").SetSelected(1, true);
                    Click(dialog, "btnRemoveIgnoreDir");
                    Assert.Equal(new[] { "Extras" }, Items(dialog, "lstIgnoreDirs"));

                    Click(dialog, "btnOk");
                });

                Preferences loaded = PreferencesHelper.LoadPreferences();
                Assert.Equal(new[] { "Extras" }, loaded.IgnoredDirectories);
                // Compared as a set: removing "matrix" and re-adding the defaults leaves exactly
                // the default patterns.
                Assert.True(Preferences.GetDefaultTitleCleaningOptions().IgnorePatterns.SetEquals(loaded.TitleCleaningOptions.IgnorePatterns));
                Assert.False(loaded.TitleCleaningOptions.StripYearFromTitle || loaded.TitleCleaningOptions.RemoveBrackets);
            }
        }

        [Fact]
        public void CoverImagesTab_SavesSourcePickerAndSizes_AndTheNextStartShowsThem()
        {
            using (new WorkingFolder())
            {
                WithDialog(3, dialog =>
                {
                    Assert.True(Find<RadioButton>(dialog, "rbTmdbCover").Checked);
                    Assert.Equal("Thumbnail", Find<ComboBox>(dialog, "cmbImagePickerDefaultSize").Text);
                    Find<RadioButton>(dialog, "rbImdbCover").Checked = true;
                    // The box is inverted against the saved flag: unchecking "don't show" saves
                    // AlwaysShowImagePicker as true.
                    Find<CheckBox>(dialog, "chkDontShowImagePicker").Checked = false;
                    Find<ComboBox>(dialog, "cmbImagePickerPreviewSize").SelectedItem = "Mid-Size";
                    Find<ComboBox>(dialog, "cmbImagePickerDefaultSize").SelectedItem = "Original";
                    Click(dialog, "btnOk");
                });

                CoverImageOptions loaded = PreferencesHelper.LoadPreferences().CoverImageOptions;
                Assert.Equal(CoverImageOptions.CoverImageSources.IMDb, loaded.CoverImageSource);
                Assert.True(loaded.AlwaysShowImagePicker);
                // The combo text "Mid-Size" maps to ImageSize.Mid.
                Assert.Equal(TmdbImage.ImageSize.Mid, loaded.CoverImagePreviewSize);
                Assert.Equal(TmdbImage.ImageSize.Original, loaded.CoverImageDefaultSize);

                // A new dialog reloads the saved file, checking that the saved values read back
                // into the controls.
                WithDialog(3, dialog =>
                {
                    Assert.True(Find<RadioButton>(dialog, "rbImdbCover").Checked);
                    Assert.False(Find<CheckBox>(dialog, "chkDontShowImagePicker").Checked);
                    Assert.Equal("Mid-Size", Find<ComboBox>(dialog, "cmbImagePickerPreviewSize").Text);
                    Assert.Equal("Original", Find<ComboBox>(dialog, "cmbImagePickerDefaultSize").Text);
                });
            }
        }
    }
}
