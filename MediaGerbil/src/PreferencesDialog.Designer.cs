namespace MediaGerbil
{
    partial class PreferencesDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDialog));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnChangeType = new System.Windows.Forms.Button();
            this.btnInclude = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRemoveExcluded = new System.Windows.Forms.Button();
            this.btnExclude = new System.Windows.Forms.Button();
            this.lstExcludedDirs = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstMediaDirs = new System.Windows.Forms.CheckedListBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbTitleMatchingSource = new System.Windows.Forms.ComboBox();
            this.grpTitleMatchOptions = new System.Windows.Forms.GroupBox();
            this.chkUseYearInPath = new System.Windows.Forms.CheckBox();
            this.rbStopAtFirstMatch = new System.Windows.Forms.RadioButton();
            this.chkUseYearInParentOnly = new System.Windows.Forms.CheckBox();
            this.chkSortByNewerYear = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.rbSortByLevenshtein = new System.Windows.Forms.RadioButton();
            this.rbSortByMatchPosition = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMatchThreshhold = new System.Windows.Forms.TextBox();
            this.txtFileExtension = new System.Windows.Forms.TextBox();
            this.btnRemoveFileExtension = new System.Windows.Forms.Button();
            this.btnAddFileExtension = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lstFileExtensions = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnAddDefaultIgnoreStrings = new System.Windows.Forms.Button();
            this.chkRemoveBrackets = new System.Windows.Forms.CheckBox();
            this.lblCleanedString = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblTestString = new System.Windows.Forms.TextBox();
            this.chkStripYear = new System.Windows.Forms.CheckBox();
            this.chkReplacePeriods = new System.Windows.Forms.CheckBox();
            this.txtIgnoreString = new System.Windows.Forms.TextBox();
            this.btnRemoveIgnoreString = new System.Windows.Forms.Button();
            this.btnAddIgnoreString = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.lstIgnoreStrings = new System.Windows.Forms.ListBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.cmbImagePickerDefaultSize = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbImagePickerPreviewSize = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkDontShowImagePicker = new System.Windows.Forms.CheckBox();
            this.rbTmdbCover = new System.Windows.Forms.RadioButton();
            this.rbImdbCover = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtIgnoreDir = new System.Windows.Forms.TextBox();
            this.btnRemoveIgnoreDir = new System.Windows.Forms.Button();
            this.btnAddIgnoreDir = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.lstIgnoreDirs = new System.Windows.Forms.ListBox();
            this.hlpTitleMatchingSource = new MediaGerbil.HelpToolTip();
            this.hlpUseYearInPath = new MediaGerbil.HelpToolTip();
            this.hlpSortOptions = new MediaGerbil.HelpToolTip();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpTitleMatchOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(743, 314);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnChangeType);
            this.tabPage1.Controls.Add(this.btnInclude);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.btnRemoveExcluded);
            this.tabPage1.Controls.Add(this.btnExclude);
            this.tabPage1.Controls.Add(this.lstExcludedDirs);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.btnRemove);
            this.tabPage1.Controls.Add(this.btnAdd);
            this.tabPage1.Controls.Add(this.lstMediaDirs);
            this.tabPage1.Controls.Add(this.btnBrowse);
            this.tabPage1.Controls.Add(this.txtPath);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(735, 288);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Media Directories";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnChangeType
            // 
            this.btnChangeType.Location = new System.Drawing.Point(613, 94);
            this.btnChangeType.Name = "btnChangeType";
            this.btnChangeType.Size = new System.Drawing.Size(114, 23);
            this.btnChangeType.TabIndex = 13;
            this.btnChangeType.Text = "&Change Type";
            this.btnChangeType.UseVisualStyleBackColor = true;
            this.btnChangeType.Click += new System.EventHandler(this.btnChangeType_Click);
            // 
            // btnInclude
            // 
            this.btnInclude.Location = new System.Drawing.Point(613, 215);
            this.btnInclude.Name = "btnInclude";
            this.btnInclude.Size = new System.Drawing.Size(114, 23);
            this.btnInclude.TabIndex = 12;
            this.btnInclude.Text = "&Include Selected";
            this.btnInclude.UseVisualStyleBackColor = true;
            this.btnInclude.Click += new System.EventHandler(this.btnInclude_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Included Directories:";
            // 
            // btnRemoveExcluded
            // 
            this.btnRemoveExcluded.Location = new System.Drawing.Point(613, 186);
            this.btnRemoveExcluded.Name = "btnRemoveExcluded";
            this.btnRemoveExcluded.Size = new System.Drawing.Size(114, 23);
            this.btnRemoveExcluded.TabIndex = 10;
            this.btnRemoveExcluded.Text = "Remove &Selected";
            this.btnRemoveExcluded.UseVisualStyleBackColor = true;
            this.btnRemoveExcluded.Click += new System.EventHandler(this.btnRemoveExcluded_Click);
            // 
            // btnExclude
            // 
            this.btnExclude.Location = new System.Drawing.Point(613, 65);
            this.btnExclude.Name = "btnExclude";
            this.btnExclude.Size = new System.Drawing.Size(114, 23);
            this.btnExclude.TabIndex = 9;
            this.btnExclude.Text = "&Exclude Selected";
            this.btnExclude.UseVisualStyleBackColor = true;
            this.btnExclude.Click += new System.EventHandler(this.btnExclude_Click);
            // 
            // lstExcludedDirs
            // 
            this.lstExcludedDirs.FormattingEnabled = true;
            this.lstExcludedDirs.HorizontalScrollbar = true;
            this.lstExcludedDirs.Location = new System.Drawing.Point(120, 186);
            this.lstExcludedDirs.Name = "lstExcludedDirs";
            this.lstExcludedDirs.Size = new System.Drawing.Size(487, 94);
            this.lstExcludedDirs.Sorted = true;
            this.lstExcludedDirs.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Excluded Directories:";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(613, 36);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(114, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "&Remove Selected";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(613, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(114, 23);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "&Add Directory";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstMediaDirs
            // 
            this.lstMediaDirs.FormattingEnabled = true;
            this.lstMediaDirs.HorizontalScrollbar = true;
            this.lstMediaDirs.Location = new System.Drawing.Point(120, 35);
            this.lstMediaDirs.Name = "lstMediaDirs";
            this.lstMediaDirs.Size = new System.Drawing.Size(487, 139);
            this.lstMediaDirs.Sorted = true;
            this.lstMediaDirs.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(580, 7);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtPath
            // 
            this.txtPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtPath.Location = new System.Drawing.Point(120, 9);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(454, 20);
            this.txtPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Add Media Directory:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.hlpTitleMatchingSource);
            this.tabPage2.Controls.Add(this.grpTitleMatchOptions);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.txtFileExtension);
            this.tabPage2.Controls.Add(this.btnRemoveFileExtension);
            this.tabPage2.Controls.Add(this.btnAddFileExtension);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.lstFileExtensions);
            this.tabPage2.Controls.Add(this.cmbTitleMatchingSource);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(735, 288);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Title Matching";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbTitleMatchingSource
            // 
            this.cmbTitleMatchingSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitleMatchingSource.FormattingEnabled = true;
            this.cmbTitleMatchingSource.Items.AddRange(new object[] {
            "None - Go to IMDb.com instead",
            "MPAA Ratings - Smallest list",
            "IMDb Rating - Medium size list",
            "Full Movie List - Largest list"});
            this.cmbTitleMatchingSource.Location = new System.Drawing.Point(293, 15);
            this.cmbTitleMatchingSource.Name = "cmbTitleMatchingSource";
            this.cmbTitleMatchingSource.Size = new System.Drawing.Size(193, 21);
            this.cmbTitleMatchingSource.TabIndex = 1;
            this.cmbTitleMatchingSource.SelectedIndexChanged += new System.EventHandler(this.cmbTitleMatchingSource_SelectedIndexChanged);
            // 
            // grpTitleMatchOptions
            // 
            this.grpTitleMatchOptions.Controls.Add(this.hlpUseYearInPath);
            this.grpTitleMatchOptions.Controls.Add(this.hlpSortOptions);
            this.grpTitleMatchOptions.Controls.Add(this.chkUseYearInParentOnly);
            this.grpTitleMatchOptions.Controls.Add(this.chkUseYearInPath);
            this.grpTitleMatchOptions.Controls.Add(this.chkSortByNewerYear);
            this.grpTitleMatchOptions.Controls.Add(this.label11);
            this.grpTitleMatchOptions.Controls.Add(this.rbSortByLevenshtein);
            this.grpTitleMatchOptions.Controls.Add(this.rbSortByMatchPosition);
            this.grpTitleMatchOptions.Controls.Add(this.rbStopAtFirstMatch);
            this.grpTitleMatchOptions.Location = new System.Drawing.Point(293, 75);
            this.grpTitleMatchOptions.Name = "grpTitleMatchOptions";
            this.grpTitleMatchOptions.Size = new System.Drawing.Size(409, 200);
            this.grpTitleMatchOptions.TabIndex = 11;
            this.grpTitleMatchOptions.TabStop = false;
            this.grpTitleMatchOptions.Text = "Local Title List Matching Options";
            // 
            // chkUseYearInPath
            // 
            this.chkUseYearInPath.AutoSize = true;
            this.chkUseYearInPath.Location = new System.Drawing.Point(17, 144);
            this.chkUseYearInPath.Name = "chkUseYearInPath";
            this.chkUseYearInPath.Size = new System.Drawing.Size(257, 17);
            this.chkUseYearInPath.TabIndex = 6;
            this.chkUseYearInPath.Tag = resources.GetString("chkUseYearInPath.Tag");
            this.chkUseYearInPath.Text = "Use year in media file path for matching if present";
            this.chkUseYearInPath.UseVisualStyleBackColor = true;
            this.chkUseYearInPath.CheckedChanged += new System.EventHandler(this.chkUseYearInPath_CheckedChanged);
            // 
            // rbStopAtFirstMatch
            // 
            this.rbStopAtFirstMatch.AutoSize = true;
            this.rbStopAtFirstMatch.Location = new System.Drawing.Point(17, 28);
            this.rbStopAtFirstMatch.Name = "rbStopAtFirstMatch";
            this.rbStopAtFirstMatch.Size = new System.Drawing.Size(206, 17);
            this.rbStopAtFirstMatch.TabIndex = 0;
            this.rbStopAtFirstMatch.TabStop = true;
            this.rbStopAtFirstMatch.Tag = "There are three different matching options\nwith different levels of accuracy. It is\nrecommended to start with the default setting\nusing the most accurate Levenshtein method.";
            this.rbStopAtFirstMatch.Text = "Stop at first match that is found (faster)";
            this.rbStopAtFirstMatch.UseVisualStyleBackColor = true;
            // 
            // chkUseYearInParentOnly
            // 
            this.chkUseYearInParentOnly.AutoSize = true;
            this.chkUseYearInParentOnly.Enabled = false;
            this.chkUseYearInParentOnly.Location = new System.Drawing.Point(36, 167);
            this.chkUseYearInParentOnly.Name = "chkUseYearInParentOnly";
            this.chkUseYearInParentOnly.Size = new System.Drawing.Size(265, 17);
            this.chkUseYearInParentOnly.TabIndex = 7;
            this.chkUseYearInParentOnly.Text = "Only use year in media file directory, not entire path";
            this.chkUseYearInParentOnly.UseVisualStyleBackColor = true;
            // 
            // chkSortByNewerYear
            // 
            this.chkSortByNewerYear.AutoSize = true;
            this.chkSortByNewerYear.Location = new System.Drawing.Point(36, 121);
            this.chkSortByNewerYear.Name = "chkSortByNewerYear";
            this.chkSortByNewerYear.Size = new System.Drawing.Size(303, 17);
            this.chkSortByNewerYear.TabIndex = 5;
            this.chkSortByNewerYear.Text = "Prefer newer year for multiple matches with exact same title";
            this.chkSortByNewerYear.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(33, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(347, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Search whole list for best match (slower but more accurate) by sorting by";
            // 
            // rbSortByLevenshtein
            // 
            this.rbSortByLevenshtein.AutoSize = true;
            this.rbSortByLevenshtein.Location = new System.Drawing.Point(36, 97);
            this.rbSortByLevenshtein.Name = "rbSortByLevenshtein";
            this.rbSortByLevenshtein.Size = new System.Drawing.Size(299, 17);
            this.rbSortByLevenshtein.TabIndex = 3;
            this.rbSortByLevenshtein.TabStop = true;
            this.rbSortByLevenshtein.Text = "Levenshtein distance (lower distance means better match)";
            this.rbSortByLevenshtein.UseVisualStyleBackColor = true;
            // 
            // rbSortByMatchPosition
            // 
            this.rbSortByMatchPosition.AutoSize = true;
            this.rbSortByMatchPosition.Location = new System.Drawing.Point(36, 74);
            this.rbSortByMatchPosition.Name = "rbSortByMatchPosition";
            this.rbSortByMatchPosition.Size = new System.Drawing.Size(332, 17);
            this.rbSortByMatchPosition.TabIndex = 2;
            this.rbSortByMatchPosition.TabStop = true;
            this.rbSortByMatchPosition.Text = "Match position within title text (lower position means better match)";
            this.rbSortByMatchPosition.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtMatchThreshhold);
            this.groupBox1.Location = new System.Drawing.Point(21, 194);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 81);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Advanced Settings";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(14, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(251, 36);
            this.label7.TabIndex = 7;
            this.label7.Text = "Should not be changed unless you know how it will affect title matching!";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "DMP Threshhold:";
            // 
            // txtMatchThreshhold
            // 
            this.txtMatchThreshhold.Location = new System.Drawing.Point(110, 22);
            this.txtMatchThreshhold.Name = "txtMatchThreshhold";
            this.txtMatchThreshhold.Size = new System.Drawing.Size(54, 20);
            this.txtMatchThreshhold.TabIndex = 6;
            // 
            // txtFileExtension
            // 
            this.txtFileExtension.Location = new System.Drawing.Point(21, 64);
            this.txtFileExtension.Name = "txtFileExtension";
            this.txtFileExtension.Size = new System.Drawing.Size(121, 20);
            this.txtFileExtension.TabIndex = 10;
            // 
            // btnRemoveFileExtension
            // 
            this.btnRemoveFileExtension.Location = new System.Drawing.Point(148, 91);
            this.btnRemoveFileExtension.Name = "btnRemoveFileExtension";
            this.btnRemoveFileExtension.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveFileExtension.TabIndex = 9;
            this.btnRemoveFileExtension.Text = "&Remove";
            this.btnRemoveFileExtension.UseVisualStyleBackColor = true;
            this.btnRemoveFileExtension.Click += new System.EventHandler(this.btnRemoveFileExtension_Click);
            // 
            // btnAddFileExtension
            // 
            this.btnAddFileExtension.Location = new System.Drawing.Point(148, 62);
            this.btnAddFileExtension.Name = "btnAddFileExtension";
            this.btnAddFileExtension.Size = new System.Drawing.Size(75, 23);
            this.btnAddFileExtension.TabIndex = 8;
            this.btnAddFileExtension.Text = "&Add";
            this.btnAddFileExtension.UseVisualStyleBackColor = true;
            this.btnAddFileExtension.Click += new System.EventHandler(this.btnAddFileExtension_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(196, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Include media with these file extensions:";
            // 
            // lstFileExtensions
            // 
            this.lstFileExtensions.FormattingEnabled = true;
            this.lstFileExtensions.Location = new System.Drawing.Point(21, 90);
            this.lstFileExtensions.Name = "lstFileExtensions";
            this.lstFileExtensions.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstFileExtensions.Size = new System.Drawing.Size(120, 95);
            this.lstFileExtensions.Sorted = true;
            this.lstFileExtensions.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Use this Data Source for local automated title matching:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtIgnoreDir);
            this.tabPage3.Controls.Add(this.btnRemoveIgnoreDir);
            this.tabPage3.Controls.Add(this.btnAddIgnoreDir);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.lstIgnoreDirs);
            this.tabPage3.Controls.Add(this.btnAddDefaultIgnoreStrings);
            this.tabPage3.Controls.Add(this.chkRemoveBrackets);
            this.tabPage3.Controls.Add(this.lblCleanedString);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.lblTestString);
            this.tabPage3.Controls.Add(this.chkStripYear);
            this.tabPage3.Controls.Add(this.chkReplacePeriods);
            this.tabPage3.Controls.Add(this.txtIgnoreString);
            this.tabPage3.Controls.Add(this.btnRemoveIgnoreString);
            this.tabPage3.Controls.Add(this.btnAddIgnoreString);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.lstIgnoreStrings);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(735, 288);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Title Cleaning";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnAddDefaultIgnoreStrings
            // 
            this.btnAddDefaultIgnoreStrings.Location = new System.Drawing.Point(255, 32);
            this.btnAddDefaultIgnoreStrings.Name = "btnAddDefaultIgnoreStrings";
            this.btnAddDefaultIgnoreStrings.Size = new System.Drawing.Size(119, 23);
            this.btnAddDefaultIgnoreStrings.TabIndex = 35;
            this.btnAddDefaultIgnoreStrings.Text = "Add &Default Strings";
            this.btnAddDefaultIgnoreStrings.UseVisualStyleBackColor = true;
            this.btnAddDefaultIgnoreStrings.Click += new System.EventHandler(this.btnAddDefaults_Click);
            // 
            // chkRemoveBrackets
            // 
            this.chkRemoveBrackets.AutoSize = true;
            this.chkRemoveBrackets.Location = new System.Drawing.Point(147, 154);
            this.chkRemoveBrackets.Name = "chkRemoveBrackets";
            this.chkRemoveBrackets.Size = new System.Drawing.Size(148, 17);
            this.chkRemoveBrackets.TabIndex = 34;
            this.chkRemoveBrackets.Text = "Remove brackets ( ) [ ] { }";
            this.chkRemoveBrackets.UseVisualStyleBackColor = true;
            this.chkRemoveBrackets.CheckedChanged += new System.EventHandler(this.chkRemoveBrackets_CheckedChanged);
            // 
            // lblCleanedString
            // 
            this.lblCleanedString.AutoSize = true;
            this.lblCleanedString.Location = new System.Drawing.Point(92, 233);
            this.lblCleanedString.Name = "lblCleanedString";
            this.lblCleanedString.Size = new System.Drawing.Size(126, 13);
            this.lblCleanedString.TabIndex = 33;
            this.lblCleanedString.Text = "Please enter a test string!";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 233);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "Cleaned title:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 13);
            this.label9.TabIndex = 31;
            this.label9.Text = "Test string:";
            // 
            // lblTestString
            // 
            this.lblTestString.Location = new System.Drawing.Point(91, 208);
            this.lblTestString.Name = "lblTestString";
            this.lblTestString.Size = new System.Drawing.Size(210, 20);
            this.lblTestString.TabIndex = 30;
            this.lblTestString.TextChanged += new System.EventHandler(this.lblTestString_TextChanged);
            // 
            // chkStripYear
            // 
            this.chkStripYear.AutoSize = true;
            this.chkStripYear.Location = new System.Drawing.Point(147, 177);
            this.chkStripYear.Name = "chkStripYear";
            this.chkStripYear.Size = new System.Drawing.Size(112, 17);
            this.chkStripYear.TabIndex = 29;
            this.chkStripYear.Text = "Strip year from title";
            this.chkStripYear.UseVisualStyleBackColor = true;
            this.chkStripYear.CheckedChanged += new System.EventHandler(this.chkStripYear_CheckedChanged);
            // 
            // chkReplacePeriods
            // 
            this.chkReplacePeriods.AutoSize = true;
            this.chkReplacePeriods.Location = new System.Drawing.Point(147, 131);
            this.chkReplacePeriods.Name = "chkReplacePeriods";
            this.chkReplacePeriods.Size = new System.Drawing.Size(162, 17);
            this.chkReplacePeriods.TabIndex = 28;
            this.chkReplacePeriods.Text = "Replace periods with spaces";
            this.chkReplacePeriods.UseVisualStyleBackColor = true;
            this.chkReplacePeriods.CheckedChanged += new System.EventHandler(this.chkReplacePeriods_CheckedChanged);
            // 
            // txtIgnoreString
            // 
            this.txtIgnoreString.Location = new System.Drawing.Point(21, 34);
            this.txtIgnoreString.Name = "txtIgnoreString";
            this.txtIgnoreString.Size = new System.Drawing.Size(121, 20);
            this.txtIgnoreString.TabIndex = 27;
            // 
            // btnRemoveIgnoreString
            // 
            this.btnRemoveIgnoreString.Location = new System.Drawing.Point(148, 61);
            this.btnRemoveIgnoreString.Name = "btnRemoveIgnoreString";
            this.btnRemoveIgnoreString.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveIgnoreString.TabIndex = 26;
            this.btnRemoveIgnoreString.Text = "R&emove";
            this.btnRemoveIgnoreString.UseVisualStyleBackColor = true;
            this.btnRemoveIgnoreString.Click += new System.EventHandler(this.btnRemoveIgnore_Click);
            // 
            // btnAddIgnoreString
            // 
            this.btnAddIgnoreString.Location = new System.Drawing.Point(148, 32);
            this.btnAddIgnoreString.Name = "btnAddIgnoreString";
            this.btnAddIgnoreString.Size = new System.Drawing.Size(75, 23);
            this.btnAddIgnoreString.TabIndex = 25;
            this.btnAddIgnoreString.Text = "A&dd";
            this.btnAddIgnoreString.UseVisualStyleBackColor = true;
            this.btnAddIgnoreString.Click += new System.EventHandler(this.btnAddIgnore_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Ignore these strings in directory names:";
            // 
            // lstIgnoreStrings
            // 
            this.lstIgnoreStrings.FormattingEnabled = true;
            this.lstIgnoreStrings.Location = new System.Drawing.Point(21, 60);
            this.lstIgnoreStrings.Name = "lstIgnoreStrings";
            this.lstIgnoreStrings.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstIgnoreStrings.Size = new System.Drawing.Size(120, 134);
            this.lstIgnoreStrings.Sorted = true;
            this.lstIgnoreStrings.TabIndex = 23;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.cmbImagePickerDefaultSize);
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.cmbImagePickerPreviewSize);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.chkDontShowImagePicker);
            this.tabPage4.Controls.Add(this.rbTmdbCover);
            this.tabPage4.Controls.Add(this.rbImdbCover);
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(735, 288);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Cover Images";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // cmbImagePickerDefaultSize
            // 
            this.cmbImagePickerDefaultSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImagePickerDefaultSize.FormattingEnabled = true;
            this.cmbImagePickerDefaultSize.Items.AddRange(new object[] {
            "Thumbnail",
            "Cover",
            "Mid-Size",
            "Poster",
            "Original"});
            this.cmbImagePickerDefaultSize.Location = new System.Drawing.Point(347, 142);
            this.cmbImagePickerDefaultSize.Name = "cmbImagePickerDefaultSize";
            this.cmbImagePickerDefaultSize.Size = new System.Drawing.Size(121, 21);
            this.cmbImagePickerDefaultSize.TabIndex = 7;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(20, 145);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(321, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Default size when downloading images on the Image picker dialog:";
            // 
            // cmbImagePickerPreviewSize
            // 
            this.cmbImagePickerPreviewSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImagePickerPreviewSize.FormattingEnabled = true;
            this.cmbImagePickerPreviewSize.Items.AddRange(new object[] {
            "Thumbnail",
            "Cover",
            "Mid-Size"});
            this.cmbImagePickerPreviewSize.Location = new System.Drawing.Point(347, 115);
            this.cmbImagePickerPreviewSize.Name = "cmbImagePickerPreviewSize";
            this.cmbImagePickerPreviewSize.Size = new System.Drawing.Size(121, 21);
            this.cmbImagePickerPreviewSize.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(20, 118);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(288, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Use this size for preview images on the Image picker dialog:";
            // 
            // chkDontShowImagePicker
            // 
            this.chkDontShowImagePicker.AutoSize = true;
            this.chkDontShowImagePicker.Location = new System.Drawing.Point(23, 79);
            this.chkDontShowImagePicker.Name = "chkDontShowImagePicker";
            this.chkDontShowImagePicker.Size = new System.Drawing.Size(338, 17);
            this.chkDontShowImagePicker.TabIndex = 3;
            this.chkDontShowImagePicker.Text = "Don\'t &show Image picker dialog if there is only one image available";
            this.chkDontShowImagePicker.UseVisualStyleBackColor = true;
            // 
            // rbTmdbCover
            // 
            this.rbTmdbCover.AutoSize = true;
            this.rbTmdbCover.Location = new System.Drawing.Point(313, 39);
            this.rbTmdbCover.Name = "rbTmdbCover";
            this.rbTmdbCover.Size = new System.Drawing.Size(141, 17);
            this.rbTmdbCover.TabIndex = 2;
            this.rbTmdbCover.TabStop = true;
            this.rbTmdbCover.Text = "&theMovieDB.org (TMDb)";
            this.rbTmdbCover.UseVisualStyleBackColor = true;
            // 
            // rbImdbCover
            // 
            this.rbImdbCover.AutoSize = true;
            this.rbImdbCover.Location = new System.Drawing.Point(313, 16);
            this.rbImdbCover.Name = "rbImdbCover";
            this.rbImdbCover.Size = new System.Drawing.Size(177, 17);
            this.rbImdbCover.TabIndex = 1;
            this.rbImdbCover.TabStop = true;
            this.rbImdbCover.Text = "&Internet Movie Database (IMDb)";
            this.rbImdbCover.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(287, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "The default source for Movie and TV Show cover images is";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(575, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(656, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtIgnoreDir
            // 
            this.txtIgnoreDir.Location = new System.Drawing.Point(439, 34);
            this.txtIgnoreDir.Name = "txtIgnoreDir";
            this.txtIgnoreDir.Size = new System.Drawing.Size(121, 20);
            this.txtIgnoreDir.TabIndex = 40;
            // 
            // btnRemoveIgnoreDir
            // 
            this.btnRemoveIgnoreDir.Location = new System.Drawing.Point(566, 61);
            this.btnRemoveIgnoreDir.Name = "btnRemoveIgnoreDir";
            this.btnRemoveIgnoreDir.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveIgnoreDir.TabIndex = 39;
            this.btnRemoveIgnoreDir.Text = "R&emove";
            this.btnRemoveIgnoreDir.UseVisualStyleBackColor = true;
            this.btnRemoveIgnoreDir.Click += new System.EventHandler(this.btnRemoveIgnoreDir_Click);
            // 
            // btnAddIgnoreDir
            // 
            this.btnAddIgnoreDir.Location = new System.Drawing.Point(566, 32);
            this.btnAddIgnoreDir.Name = "btnAddIgnoreDir";
            this.btnAddIgnoreDir.Size = new System.Drawing.Size(75, 23);
            this.btnAddIgnoreDir.TabIndex = 38;
            this.btnAddIgnoreDir.Text = "A&dd";
            this.btnAddIgnoreDir.UseVisualStyleBackColor = true;
            this.btnAddIgnoreDir.Click += new System.EventHandler(this.btnAddIgnoreDir_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(436, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(259, 13);
            this.label15.TabIndex = 37;
            this.label15.Text = "Ignore any media files in directories with these names:";
            // 
            // lstIgnoreDirs
            // 
            this.lstIgnoreDirs.FormattingEnabled = true;
            this.lstIgnoreDirs.Location = new System.Drawing.Point(439, 60);
            this.lstIgnoreDirs.Name = "lstIgnoreDirs";
            this.lstIgnoreDirs.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstIgnoreDirs.Size = new System.Drawing.Size(120, 134);
            this.lstIgnoreDirs.Sorted = true;
            this.lstIgnoreDirs.TabIndex = 36;
            // 
            // hlpTitleMatchingSource
            // 
            this.hlpTitleMatchingSource.Location = new System.Drawing.Point(492, 19);
            this.hlpTitleMatchingSource.Name = "hlpTitleMatchingSource";
            this.hlpTitleMatchingSource.Size = new System.Drawing.Size(14, 14);
            this.hlpTitleMatchingSource.TabIndex = 13;
            this.hlpTitleMatchingSource.TargetControl = this.cmbTitleMatchingSource;
            this.hlpTitleMatchingSource.ToolTipTitle = "Title Matching Source";
            // 
            // hlpUseYearInPath
            // 
            this.hlpUseYearInPath.Location = new System.Drawing.Point(272, 145);
            this.hlpUseYearInPath.Name = "hlpUseYearInPath";
            this.hlpUseYearInPath.Size = new System.Drawing.Size(14, 14);
            this.hlpUseYearInPath.TabIndex = 9;
            this.hlpUseYearInPath.TargetControl = this.chkUseYearInPath;
            this.hlpUseYearInPath.ToolTipTitle = "Use Year for Matching";
            // 
            // hlpSortOptions
            // 
            this.hlpSortOptions.Location = new System.Drawing.Point(223, 30);
            this.hlpSortOptions.Name = "hlpSortOptions";
            this.hlpSortOptions.Size = new System.Drawing.Size(14, 14);
            this.hlpSortOptions.TabIndex = 8;
            this.hlpSortOptions.TargetControl = this.rbStopAtFirstMatch;
            this.hlpSortOptions.ToolTipTitle = "Sort Options";
            // 
            // PreferencesDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(743, 355);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PreferencesDialog";
            this.Text = "MediaGerbil Preferences";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpTitleMatchOptions.ResumeLayout(false);
            this.grpTitleMatchOptions.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.CheckedListBox lstMediaDirs;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnRemoveExcluded;
        private System.Windows.Forms.Button btnExclude;
        private System.Windows.Forms.CheckedListBox lstExcludedDirs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTitleMatchingSource;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstFileExtensions;
        private System.Windows.Forms.TextBox txtFileExtension;
        private System.Windows.Forms.Button btnRemoveFileExtension;
        private System.Windows.Forms.Button btnAddFileExtension;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMatchThreshhold;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grpTitleMatchOptions;
        private System.Windows.Forms.RadioButton rbSortByLevenshtein;
        private System.Windows.Forms.RadioButton rbSortByMatchPosition;
        private System.Windows.Forms.RadioButton rbStopAtFirstMatch;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox chkRemoveBrackets;
        private System.Windows.Forms.Label lblCleanedString;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox lblTestString;
        private System.Windows.Forms.CheckBox chkStripYear;
        private System.Windows.Forms.CheckBox chkReplacePeriods;
        private System.Windows.Forms.TextBox txtIgnoreString;
        private System.Windows.Forms.Button btnRemoveIgnoreString;
        private System.Windows.Forms.Button btnAddIgnoreString;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox lstIgnoreStrings;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RadioButton rbImdbCover;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rbTmdbCover;
        private System.Windows.Forms.ComboBox cmbImagePickerPreviewSize;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkDontShowImagePicker;
        private System.Windows.Forms.ComboBox cmbImagePickerDefaultSize;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnInclude;
        private System.Windows.Forms.Button btnChangeType;
        private System.Windows.Forms.CheckBox chkUseYearInPath;
        private System.Windows.Forms.CheckBox chkSortByNewerYear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkUseYearInParentOnly;
        private HelpToolTip hlpTitleMatchingSource;
        private HelpToolTip hlpSortOptions;
        private HelpToolTip hlpUseYearInPath;
        private System.Windows.Forms.Button btnAddDefaultIgnoreStrings;
        private System.Windows.Forms.TextBox txtIgnoreDir;
        private System.Windows.Forms.Button btnRemoveIgnoreDir;
        private System.Windows.Forms.Button btnAddIgnoreDir;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListBox lstIgnoreDirs;
    }
}
