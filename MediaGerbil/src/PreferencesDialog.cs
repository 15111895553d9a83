/*
 * Lets the user edit a Preferences object through four tabs and saves it when OK is clicked. The
 * constructor loads the controls from the object. Many handlers then write into it at once: the
 * directory, extension and ignore lists, the title cleaning flags and the title match source. The
 * OK handler copies the remaining control states back, calls PreferencesHelper.SavePreferences and
 * closes the form. Cancel only skips that save and leaves any changes already made to the object
 * in place. A live preview runs the test string through MediaItem.GetCleanTitle with the current
 * cleaning options after each related change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GerbilLib;
using System.IO;
using GerbilMigrate;

namespace MediaGerbil
{
    public partial class PreferencesDialog : Form
    {
        /// <summary>
        /// The single object every handler reads and edits in place. When a caller passes one in,
        /// that same instance is the one modified.
        /// </summary>
        private Preferences Preferences { get; set; }

        public PreferencesDialog(Preferences preferences = null)
        {
            // This must run first so every control exists before it is filled from the
            // preferences.
            InitializeComponent();
            // Without preferences from the caller, the saved ones are edited, or the defaults.
            this.Preferences = preferences ?? PreferencesHelper.LoadPreferences() ?? new Preferences();

            InitializeFromPreferences();
            UpdateLists();
        }

        private void InitializeFromPreferences()
        {
            // The cast relies on the enum's numbers matching the combo's item order, which the
            // SelectedIndexChanged handler maps back by index. Assigning the index raises that
            // handler, which writes TitleMatchSource back and sets the help Tag.
            cmbTitleMatchingSource.SelectedIndex = (int) Preferences.TitleMatchingOptions.TitleMatchSource;
            // An index of -1 clears the selection, so the second item, the MPAA list, is selected
            // instead. The handler then stores that source in the preferences.
            if (cmbTitleMatchingSource.SelectedIndex == -1) cmbTitleMatchingSource.SelectedIndex = 1;

            // The F format gives two decimals in the current culture, for example 0.1 becomes
            // "0.10". float.TryParse in btnOk_Click reads it back in the same culture.
            txtMatchThreshhold.Text = string.Format("{0:F}", Preferences.DiffMatchPatchMatchThreshhold);

            foreach (string extension in Preferences.MediaFileExtensions)
            {
                lstFileExtensions.Items.Add(extension);
            }

            // All three are cleared first, so a sort option matching no case leaves none checked.
            // OK then saves SortByLevenshteinDistance.
            rbStopAtFirstMatch.Checked = rbSortByMatchPosition.Checked = rbSortByLevenshtein.Checked = false;

            switch (Preferences.TitleMatchingOptions.TitleSortOption)
            {
                case TitleMatchingOptions.TitleSortOptions.StopAtFirstMatch:
                    rbStopAtFirstMatch.Checked = true;
                    break;
                case TitleMatchingOptions.TitleSortOptions.SortByMatchPosition:
                    rbSortByMatchPosition.Checked = true;
                    break;
                case TitleMatchingOptions.TitleSortOptions.SortByLevenshteinDistance:
                    rbSortByLevenshtein.Checked = true;
                    break;

            }

            chkSortByNewerYear.Checked = Preferences.TitleMatchingOptions.SortByNewerYear;
            // Changing this raises chkUseYearInPath_CheckedChanged, which enables the parent-only
            // box. That box starts disabled in the designer.
            chkUseYearInPath.Checked = Preferences.TitleMatchingOptions.UseYearInPath;
            chkUseYearInParentOnly.Checked = Preferences.TitleMatchingOptions.UseYearInParentOnly;

            foreach (string pattern in Preferences.TitleCleaningOptions.IgnorePatterns)
            {
                lstIgnoreStrings.Items.Add(pattern);
            }

            // Each of these three assignments raises its CheckedChanged handler when the value
            // changes. The handler writes the same value back and refreshes the preview, which
            // shows the prompt while the test string is empty.
            chkStripYear.Checked = Preferences.TitleCleaningOptions.StripYearFromTitle;
            chkReplacePeriods.Checked = Preferences.TitleCleaningOptions.ReplacePeriodsWithSpaces;
            chkRemoveBrackets.Checked = Preferences.TitleCleaningOptions.RemoveBrackets;

            foreach (string ignoredDirectory in Preferences.IgnoredDirectories)
            {
                lstIgnoreDirs.Items.Add(ignoredDirectory);
            }

            switch (Preferences.CoverImageOptions.CoverImageSource)
            {
                case CoverImageOptions.CoverImageSources.IMDb:
                    rbImdbCover.Checked = true;
                    break;
                case CoverImageOptions.CoverImageSources.TMDb:
                    rbTmdbCover.Checked = true;
                    break;
            }


            // The checkbox is the inverse of the stored flag.
            chkDontShowImagePicker.Checked = !Preferences.CoverImageOptions.AlwaysShowImagePicker;

            // A size with no matching combo text maps to an empty string. GetImagePreviewSize
            // turns unknown text into Thumb on OK.
            cmbImagePickerPreviewSize.Text = GetImagePreviewSizeText(Preferences.CoverImageOptions.CoverImagePreviewSize);
            cmbImagePickerDefaultSize.Text = GetImagePreviewSizeText(Preferences.CoverImageOptions.CoverImageDefaultSize);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            float matchThreshhold = 0.1f;
            // TryParse sets its out value to 0 on failure, so the 0.1 fallback has to be assigned
            // again. For example, "abc" is saved as 0.1.
            if (!float.TryParse(txtMatchThreshhold.Text, out matchThreshhold)) matchThreshhold = 0.1f;
            Preferences.DiffMatchPatchMatchThreshhold = matchThreshhold;

            // Levenshtein distance is the fallback whenever neither of the first two buttons is
            // checked. Title source, cleaning flags and lists are not copied here because their
            // handlers already wrote them.
            Preferences.TitleMatchingOptions.TitleSortOption = rbStopAtFirstMatch.Checked ?
                TitleMatchingOptions.TitleSortOptions.StopAtFirstMatch :
                    rbSortByMatchPosition.Checked ? TitleMatchingOptions.TitleSortOptions.SortByMatchPosition :
                        TitleMatchingOptions.TitleSortOptions.SortByLevenshteinDistance;

            Preferences.TitleMatchingOptions.SortByNewerYear = chkSortByNewerYear.Checked;
            Preferences.TitleMatchingOptions.UseYearInPath = chkUseYearInPath.Checked;
            Preferences.TitleMatchingOptions.UseYearInParentOnly = chkUseYearInParentOnly.Checked;

            Preferences.CoverImageOptions.AlwaysShowImagePicker = !chkDontShowImagePicker.Checked;

            Preferences.CoverImageOptions.CoverImagePreviewSize = GetImagePreviewSize(cmbImagePickerPreviewSize.Text);
            Preferences.CoverImageOptions.CoverImageDefaultSize = GetImagePreviewSize(cmbImagePickerDefaultSize.Text);

            // TMDb is stored whenever the IMDb button is unchecked, including when neither is
            // checked.
            Preferences.CoverImageOptions.CoverImageSource =
                rbImdbCover.Checked ? CoverImageOptions.CoverImageSources.IMDb : CoverImageOptions.CoverImageSources.TMDb;

            PreferencesHelper.SavePreferences(Preferences);
            this.Close();
        }

        /// <summary>
        /// Rebuilds both checked lists from the preference collections, which are the source of
        /// truth. Clearing the items also drops every check mark, so checks reset after each add,
        /// remove or move. BeginUpdate and EndUpdate hold off repainting while the list is rebuilt.
        /// </summary>
        private void UpdateLists()
        {
            lstMediaDirs.BeginUpdate();
            lstMediaDirs.Items.Clear();
            lstMediaDirs.Items.AddRange(Preferences.MediaDirectories.ToArray());
            lstMediaDirs.EndUpdate();

            lstExcludedDirs.BeginUpdate();
            lstExcludedDirs.Items.Clear();
            lstExcludedDirs.Items.AddRange(Preferences.ExcludedMediaDirectories.ToArray());
            lstExcludedDirs.EndUpdate();

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browseDialog = new FolderBrowserDialog();
            // The browser opens at the application folder. A chosen folder is added as a Movie
            // directory unless its path is already listed.
            browseDialog.SelectedPath = Application.StartupPath;
            browseDialog.Description = "Please pick the folder from which to recursively search for media files!";
            browseDialog.ShowNewFolderButton = false;

            if (browseDialog.ShowDialog() == DialogResult.OK)
            {
                AddPathToPreferences(Preferences.MediaDirectories, browseDialog.SelectedPath);
                UpdateLists();
            }
        }

        private void AddPathToPreferences(List<MediaDirectory> collection, string path)
        {
            // Paths are compared with exact string equality. "C:\Movies" and "c:\movies" therefore
            // count as two entries.
            if (collection.Where(x => x.Path == path).Count() == 0)
            {
                AddPathToPreferences(collection, new MediaDirectory(path, MediaType.Movie));
            }
        }

        private void AddPathToPreferences(List<MediaDirectory> collection, MediaDirectory path)
        {
            // Duplicate detection here uses MediaDirectory's own equality, not the path comparison
            // of the string overload.
            if (!collection.Contains(path))
            {
                collection.Add(path);
                Logger.LogMessage(string.Format("Preferences: Added path {0} to media directories.", path),
                    GerbilLib.LoggingLevel.Medium);
            }
        }

        private void RemovePathFromPreferences(List<MediaDirectory> collection, MediaDirectory path)
        {
            
            // List.Remove returns false when the item is absent, so only an actual removal is
            // logged.
            if (collection.Remove(path))
            {
                Logger.LogMessage(string.Format("Preferences: Removed path {0} from media directories.", path),
                    GerbilLib.LoggingLevel.Medium);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected with a warning. The trimmed text is what gets
            // stored.
            if (string.IsNullOrEmpty(txtPath.Text.Trim()))
            {
                MessageBox.Show(this, "Please enter the Path to the Directory from which to recursively search for Media Files!",
                    "No Media Directory Entered", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AddPathToPreferences(Preferences.MediaDirectories, txtPath.Text.Trim());
            // The box is cleared even when the path was already present and nothing was added.
            txtPath.Text = string.Empty;

            UpdateLists();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // GetSelectedItems returns a separate list, so the loop does not enumerate the list
            // box while preferences change.
            List<MediaDirectory> items = GetSelectedItems(lstMediaDirs);

            foreach (MediaDirectory item in items)
            {
                RemovePathFromPreferences(Preferences.MediaDirectories, item);
            }

            UpdateLists();
        }

        private void btnExclude_Click(object sender, EventArgs e)
        {
            List<MediaDirectory> items = GetSelectedItems(lstMediaDirs);

            foreach (MediaDirectory item in items)
            {
                // The same MediaDirectory object moves between the collections, keeping its
                // MediaType.
                RemovePathFromPreferences(Preferences.MediaDirectories, item);
                AddPathToPreferences(Preferences.ExcludedMediaDirectories, item);
            }

            UpdateLists();
        }

        private void btnRemoveExcluded_Click(object sender, EventArgs e)
        {
            List<MediaDirectory> items = GetSelectedItems(lstExcludedDirs);

            foreach (MediaDirectory item in items)
            {
                RemovePathFromPreferences(Preferences.ExcludedMediaDirectories, item);
            }

            UpdateLists();
        }

        private void btnInclude_Click(object sender, EventArgs e)
        {
            List<MediaDirectory> items = GetSelectedItems(lstExcludedDirs);

            foreach (MediaDirectory item in items)
            {
                RemovePathFromPreferences(Preferences.ExcludedMediaDirectories, item);
                AddPathToPreferences(Preferences.MediaDirectories, item);
            }

            UpdateLists();
        }

        private void btnChangeType_Click(object sender, EventArgs e)
        {
            List<MediaDirectory> items = GetSelectedItems(lstMediaDirs);

            foreach (MediaDirectory item in items)
            {
                // The type toggles between Movie and TV on the shared object, so the change lands
                // in Preferences.MediaDirectories directly.
                if (item.MediaType == MediaType.Movie) item.MediaType = MediaType.TV;
                else item.MediaType = MediaType.Movie;
                // This repaints the rows from the changed items without rebuilding the list, so
                // check marks survive, unlike with UpdateLists.
                lstMediaDirs.Invalidate();
            }
        }

        private List<MediaDirectory> GetSelectedItems(CheckedListBox list)
        {
            List<MediaDirectory> items = new List<MediaDirectory>();

            // Checked items take precedence over the highlighted row. For example, two checked
            // rows plus a different highlighted row yield just the two checked ones. No checks and
            // no highlight yield an empty list.
            if (list.CheckedItems.Count == 0 && list.SelectedItem != null)
            {
                items.Add(list.SelectedItem as MediaDirectory);
            }
            else
            {
                foreach (MediaDirectory item in list.CheckedItems)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        private void cmbTitleMatchingSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike most settings, the source is stored as soon as the selection changes. Tag
            // receives the explanation for the chosen source, and the designer points
            // hlpTitleMatchingSource at this combo.
            switch (cmbTitleMatchingSource.SelectedIndex)
            {
                case 0:
                    Preferences.TitleMatchingOptions.TitleMatchSource = TitleMatchingOptions.TitleMatchSources.None;
                    cmbTitleMatchingSource.Tag = "When no source for local automated title matching is selected,\n" +
                        "MediaGerbil will go out to IMDb.com for every title when trying\n" +
                        "to match. This will be MUCH SLOWER than using a local file and\n" +
                        "most likely less accurate. This is NOT RECOMMENDED unless you\n" +
                        "have specific reason to use this option!";
                    break;
                case 1:
                    Preferences.TitleMatchingOptions.TitleMatchSource = TitleMatchingOptions.TitleMatchSources.MPAARatingsFtpList;
                    cmbTitleMatchingSource.Tag = "This option uses the list of MPAA (Motion Picture Association\n" +
                        "of America) ratings with descriptions which is publicly available\n" +
                        "from the IMDb FTP server. The file is only 2MB in size and\n" +
                        "currently contains about 12,000 movies since 1995. This will\n" +
                        "work well if you have mostly recent American movies.";
                    break;
                case 2:
                    Preferences.TitleMatchingOptions.TitleMatchSource = TitleMatchingOptions.TitleMatchSources.IMDbRatingsList;
                    cmbTitleMatchingSource.Tag = "If you have a lot of older, foreign, or unrated (by the MPAA)\n" +
                        "movies this list might give you better results as it contains\n" +
                        "all movies that have an IMDb star rating. The file is 21MB in\n" +
                        "size and contains many more movies than the MPAA Ratings list.\n" +
                        "This should hit all but the most unusual movie titles!";
                    break;
                case 3:
                    Preferences.TitleMatchingOptions.TitleMatchSource = TitleMatchingOptions.TitleMatchSources.IMDbFullTitleList;
                    cmbTitleMatchingSource.Tag = "This is the full IMDb movie list with every single movie entry\n" +
                        "they have. The list is massive at 74MB and slow down title matching\n" +
                        "compared to the smaller lists, but will match any title that has\n" +
                        "an IMDb entry. This is not recommended unless you have specific\n" +
                        "reason to use this option!";
                    break;
            }
        }

        private void btnAddFileExtension_Click(object sender, EventArgs e)
        {
            // The text is added untrimmed and the box is not cleared afterwards. An exact match
            // that is already present is ignored.
            if (!Preferences.MediaFileExtensions.Contains(txtFileExtension.Text))
            {
                Preferences.MediaFileExtensions.Add(txtFileExtension.Text);
                RefreshMediaFileExtensionsList();
            }
        }

        private void btnRemoveFileExtension_Click(object sender, EventArgs e)
        {
            // Only the preference collection changes inside the loop, so enumerating the list
            // box's selection stays valid. The list is rebuilt afterwards.
            foreach (string item in lstFileExtensions.SelectedItems)
            {
                Preferences.MediaFileExtensions.Remove(item);
            }

            RefreshMediaFileExtensionsList();
        }

        private void RefreshMediaFileExtensionsList()
        {
            // The list box is sorted, so it displays alphabetically whatever order the collection
            // holds.
            lstFileExtensions.BeginUpdate();
            lstFileExtensions.Items.Clear();

            foreach (string extension in Preferences.MediaFileExtensions)
            {
                lstFileExtensions.Items.Add(extension);
            }

            lstFileExtensions.EndUpdate();
        }

        private void btnAddIgnore_Click(object sender, EventArgs e)
        {
            AddIgnoreItem(Preferences.TitleCleaningOptions.IgnorePatterns, txtIgnoreString, lstIgnoreStrings);
            // Ignore patterns feed GetCleanTitle, so the preview is recomputed.
            lblTestString_TextChanged(sender, e);
        }

        /// <summary>
        /// Shared by the ignore-string and ignored-directory lists. The text box is cleared only
        /// when the value was new, so a duplicate stays visible for editing.
        /// </summary>
        private void AddIgnoreItem(HashSet<string> set, TextBox textBox, ListBox listBox)
        {
            if (!set.Contains(textBox.Text))
            {
                set.Add(textBox.Text);
                textBox.Text = string.Empty;
                RefreshList(listBox, set);
            }
        }

        private void btnRemoveIgnore_Click(object sender, EventArgs e)
        {
            RemoveIgnoreItem(Preferences.TitleCleaningOptions.IgnorePatterns, lstIgnoreStrings);
            lblTestString_TextChanged(sender, e);
        }

        private void RemoveIgnoreItem(HashSet<string> set, ListBox listBox)
        {
            // Removal happens before RefreshList. Clearing the list box while enumerating its
            // SelectedItems would break the loop.
            foreach (string item in listBox.SelectedItems)
            {
                set.Remove(item);
            }

            RefreshList(listBox, set);
        }

        private void btnAddIgnoreDir_Click(object sender, EventArgs e)
        {
            AddIgnoreItem(Preferences.IgnoredDirectories, txtIgnoreDir, lstIgnoreDirs);
        }

        private void btnRemoveIgnoreDir_Click(object sender, EventArgs e)
        {
            RemoveIgnoreItem(Preferences.IgnoredDirectories, lstIgnoreDirs);
        }

        /// <summary>
        /// HashSet order is unspecified, but every target list box is sorted, so the display is
        /// alphabetical.
        /// </summary>
        private void RefreshList(ListBox listBox, HashSet<string> set)
        {
            listBox.BeginUpdate();
            listBox.Items.Clear();

            foreach (string item in set)
            {
                listBox.Items.Add(item);
            }

            listBox.EndUpdate();
        }

        /// <summary>
        /// The sender and event arguments are ignored, so other handlers call this directly to
        /// refresh the preview. Because cleaning options are written immediately, the preview
        /// reflects unsaved edits.
        /// </summary>
        private void lblTestString_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lblTestString.Text))
            {
                lblCleanedString.Text = "Please enter a test string!";
            }
            else
            {
                lblCleanedString.Text = MediaItem.GetCleanTitle(lblTestString.Text, Preferences.TitleCleaningOptions);
            }
        }

        private void chkReplacePeriods_CheckedChanged(object sender, EventArgs e)
        {
            Preferences.TitleCleaningOptions.ReplacePeriodsWithSpaces = chkReplacePeriods.Checked;
            lblTestString_TextChanged(sender, e);
        }

        private void chkStripYear_CheckedChanged(object sender, EventArgs e)
        {
            Preferences.TitleCleaningOptions.StripYearFromTitle = chkStripYear.Checked;
            lblTestString_TextChanged(sender, e);
        }

        private void chkRemoveBrackets_CheckedChanged(object sender, EventArgs e)
        {
            Preferences.TitleCleaningOptions.RemoveBrackets = chkRemoveBrackets.Checked;
            lblTestString_TextChanged(sender, e);
        }

        private void chkUseYearInPath_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also clears the parent-only option, so it cannot be saved on without the
            // path option.
            chkUseYearInParentOnly.Enabled = chkUseYearInPath.Checked;
            if (!chkUseYearInPath.Checked)
            {
                chkUseYearInParentOnly.Checked = false;
            }
        }

        private void btnAddDefaults_Click(object sender, EventArgs e)
        {
            // The defaults are merged into the existing patterns. HashSet.Add ignores strings
            // already present and keeps user-added ones.
            var defaults = Preferences.GetDefaultTitleCleaningOptions();
            
            foreach (string ignoreString in defaults.IgnorePatterns)
            {
                Preferences.TitleCleaningOptions.IgnorePatterns.Add(ignoreString);
            }

            RefreshList(lstIgnoreStrings, Preferences.TitleCleaningOptions.IgnorePatterns);
            lblTestString_TextChanged(sender, e);
        }

        #region Helper Functions

        /// <summary>
        /// This is the inverse of GetImagePreviewSize, and its strings must equal the combo items
        /// exactly, for example Mid maps to "Mid-Size". The preview combo lists only Thumbnail,
        /// Cover and Mid-Size, so Poster or Original selects no preview item.
        /// </summary>
        private string GetImagePreviewSizeText(TmdbImage.ImageSize imageSize)
        {
            switch (imageSize)
            {
                case TmdbImage.ImageSize.Cover:
                    return "Cover";
                case TmdbImage.ImageSize.Mid:
                    return "Mid-Size";
                case TmdbImage.ImageSize.Original:
                    return "Original";
                case TmdbImage.ImageSize.Poster:
                    return "Poster";
                case TmdbImage.ImageSize.Thumb:
                    return "Thumbnail";
            }

            return string.Empty;
        }

        private TmdbImage.ImageSize GetImagePreviewSize(string imageSize)
        {
            switch(imageSize)
            {
                case "Cover":
                    return TmdbImage.ImageSize.Cover;
                case "Mid-Size":
                    return TmdbImage.ImageSize.Mid;
                case "Original":
                    return TmdbImage.ImageSize.Original;
                case "Poster":
                    return TmdbImage.ImageSize.Poster;
                case "Thumbnail":
                    return TmdbImage.ImageSize.Thumb;
            }

            // Empty or unrecognized text, such as an unselected combo, maps to Thumb.
            return TmdbImage.ImageSize.Thumb;
        }

        #endregion
    }
}
