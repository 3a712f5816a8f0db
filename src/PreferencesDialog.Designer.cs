namespace Crayfish
{
    partial class PreferencesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxRefreshFeedsOnStartUp = new System.Windows.Forms.CheckBox();
            this.checkBoxConfirmFeedRemoval = new System.Windows.Forms.CheckBox();
            this.checkBoxAddedFeedUrls = new System.Windows.Forms.CheckBox();
            this.checkBoxLastExportPath = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveWinPos = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownRefreshFeed = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxNewArticleNotification = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownArticleCount = new System.Windows.Forms.NumericUpDown();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxSpeakNotifications = new System.Windows.Forms.CheckBox();
            this.labelExplain = new System.Windows.Forms.Label();
            this.checkedListBoxFeeds = new System.Windows.Forms.CheckedListBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.checkBoxDisableTooltips = new System.Windows.Forms.CheckBox();
            this.checkBoxOnHoverShowSummary = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.labelReader2 = new System.Windows.Forms.Label();
            this.numericUpDownFeedTreeWidth = new System.Windows.Forms.NumericUpDown();
            this.labelReader1 = new System.Windows.Forms.Label();
            this.checkBoxEnableReader = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkBoxShowFeedTreeLines = new System.Windows.Forms.CheckBox();
            this.checkBoxActivateScripting = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.checkBoxStartOnSystem = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefreshFeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArticleCount)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFeedTreeWidth)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxRefreshFeedsOnStartUp
            // 
            this.checkBoxRefreshFeedsOnStartUp.AutoSize = true;
            this.checkBoxRefreshFeedsOnStartUp.Checked = true;
            this.checkBoxRefreshFeedsOnStartUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRefreshFeedsOnStartUp.ForeColor = System.Drawing.Color.Black;
            this.checkBoxRefreshFeedsOnStartUp.Location = new System.Drawing.Point(13, 97);
            this.checkBoxRefreshFeedsOnStartUp.Name = "checkBoxRefreshFeedsOnStartUp";
            this.checkBoxRefreshFeedsOnStartUp.Size = new System.Drawing.Size(153, 19);
            this.checkBoxRefreshFeedsOnStartUp.TabIndex = 4;
            this.checkBoxRefreshFeedsOnStartUp.Text = "Refresh feeds on startup";
            this.checkBoxRefreshFeedsOnStartUp.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfirmFeedRemoval
            // 
            this.checkBoxConfirmFeedRemoval.AutoSize = true;
            this.checkBoxConfirmFeedRemoval.Checked = true;
            this.checkBoxConfirmFeedRemoval.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConfirmFeedRemoval.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxConfirmFeedRemoval.Location = new System.Drawing.Point(13, 74);
            this.checkBoxConfirmFeedRemoval.Name = "checkBoxConfirmFeedRemoval";
            this.checkBoxConfirmFeedRemoval.Size = new System.Drawing.Size(142, 19);
            this.checkBoxConfirmFeedRemoval.TabIndex = 3;
            this.checkBoxConfirmFeedRemoval.Text = "Confirm feed removal";
            this.checkBoxConfirmFeedRemoval.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddedFeedUrls
            // 
            this.checkBoxAddedFeedUrls.AutoSize = true;
            this.checkBoxAddedFeedUrls.Checked = true;
            this.checkBoxAddedFeedUrls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAddedFeedUrls.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxAddedFeedUrls.Location = new System.Drawing.Point(13, 52);
            this.checkBoxAddedFeedUrls.Name = "checkBoxAddedFeedUrls";
            this.checkBoxAddedFeedUrls.Size = new System.Drawing.Size(200, 19);
            this.checkBoxAddedFeedUrls.TabIndex = 2;
            this.checkBoxAddedFeedUrls.Text = "Remember list of added feed urls";
            this.checkBoxAddedFeedUrls.UseVisualStyleBackColor = true;
            // 
            // checkBoxLastExportPath
            // 
            this.checkBoxLastExportPath.AutoSize = true;
            this.checkBoxLastExportPath.Checked = true;
            this.checkBoxLastExportPath.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLastExportPath.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxLastExportPath.Location = new System.Drawing.Point(13, 31);
            this.checkBoxLastExportPath.Name = "checkBoxLastExportPath";
            this.checkBoxLastExportPath.Size = new System.Drawing.Size(168, 19);
            this.checkBoxLastExportPath.TabIndex = 1;
            this.checkBoxLastExportPath.Text = "Remember last export path";
            this.checkBoxLastExportPath.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveWinPos
            // 
            this.checkBoxSaveWinPos.AutoSize = true;
            this.checkBoxSaveWinPos.Checked = true;
            this.checkBoxSaveWinPos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveWinPos.ForeColor = System.Drawing.Color.Blue;
            this.checkBoxSaveWinPos.Location = new System.Drawing.Point(13, 9);
            this.checkBoxSaveWinPos.Name = "checkBoxSaveWinPos";
            this.checkBoxSaveWinPos.Size = new System.Drawing.Size(250, 19);
            this.checkBoxSaveWinPos.TabIndex = 0;
            this.checkBoxSaveWinPos.Text = "Save window position on application close";
            this.checkBoxSaveWinPos.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(199, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "minutes";
            // 
            // numericUpDownRefreshFeed
            // 
            this.numericUpDownRefreshFeed.Location = new System.Drawing.Point(90, 36);
            this.numericUpDownRefreshFeed.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownRefreshFeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownRefreshFeed.Name = "numericUpDownRefreshFeed";
            this.numericUpDownRefreshFeed.Size = new System.Drawing.Size(103, 23);
            this.numericUpDownRefreshFeed.TabIndex = 4;
            this.numericUpDownRefreshFeed.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Refresh every";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(403, 29);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(403, 58);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxNewArticleNotification
            // 
            this.checkBoxNewArticleNotification.AutoSize = true;
            this.checkBoxNewArticleNotification.Checked = true;
            this.checkBoxNewArticleNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNewArticleNotification.Location = new System.Drawing.Point(6, 9);
            this.checkBoxNewArticleNotification.Name = "checkBoxNewArticleNotification";
            this.checkBoxNewArticleNotification.Size = new System.Drawing.Size(284, 19);
            this.checkBoxNewArticleNotification.TabIndex = 7;
            this.checkBoxNewArticleNotification.Text = "Show notification when new articles are available";
            this.checkBoxNewArticleNotification.UseVisualStyleBackColor = true;
            this.checkBoxNewArticleNotification.CheckedChanged += new System.EventHandler(this.checkBoxNewArticleNotification_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Fetch";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(199, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 15);
            this.label4.TabIndex = 5;
            this.label4.Text = "articles per feed";
            // 
            // numericUpDownArticleCount
            // 
            this.numericUpDownArticleCount.Location = new System.Drawing.Point(90, 8);
            this.numericUpDownArticleCount.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownArticleCount.Name = "numericUpDownArticleCount";
            this.numericUpDownArticleCount.Size = new System.Drawing.Size(103, 23);
            this.numericUpDownArticleCount.TabIndex = 4;
            this.numericUpDownArticleCount.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 11);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(385, 312);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.numericUpDownRefreshFeed);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.numericUpDownArticleCount);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(377, 284);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Feeds";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(287, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 15);
            this.label5.TabIndex = 7;
            this.label5.Text = "(0 to fetch all)";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBoxSpeakNotifications);
            this.tabPage2.Controls.Add(this.labelExplain);
            this.tabPage2.Controls.Add(this.checkedListBoxFeeds);
            this.tabPage2.Controls.Add(this.checkBoxNewArticleNotification);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(377, 284);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Notifications";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxSpeakNotifications
            // 
            this.checkBoxSpeakNotifications.AutoSize = true;
            this.checkBoxSpeakNotifications.Location = new System.Drawing.Point(27, 258);
            this.checkBoxSpeakNotifications.Name = "checkBoxSpeakNotifications";
            this.checkBoxSpeakNotifications.Size = new System.Drawing.Size(126, 19);
            this.checkBoxSpeakNotifications.TabIndex = 10;
            this.checkBoxSpeakNotifications.Text = "Speak notifications";
            this.checkBoxSpeakNotifications.UseVisualStyleBackColor = true;
            // 
            // labelExplain
            // 
            this.labelExplain.AutoSize = true;
            this.labelExplain.Location = new System.Drawing.Point(24, 35);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new System.Drawing.Size(225, 15);
            this.labelExplain.TabIndex = 9;
            this.labelExplain.Text = "Select feeds which will raise a notification";
            // 
            // checkedListBoxFeeds
            // 
            this.checkedListBoxFeeds.FormattingEnabled = true;
            this.checkedListBoxFeeds.Location = new System.Drawing.Point(27, 53);
            this.checkedListBoxFeeds.Name = "checkedListBoxFeeds";
            this.checkedListBoxFeeds.Size = new System.Drawing.Size(323, 202);
            this.checkedListBoxFeeds.TabIndex = 8;
            this.checkedListBoxFeeds.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxFeeds_ItemCheck);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.checkBoxDisableTooltips);
            this.tabPage4.Controls.Add(this.checkBoxOnHoverShowSummary);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(377, 284);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Tooltips";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisableTooltips
            // 
            this.checkBoxDisableTooltips.AutoSize = true;
            this.checkBoxDisableTooltips.Location = new System.Drawing.Point(13, 9);
            this.checkBoxDisableTooltips.Name = "checkBoxDisableTooltips";
            this.checkBoxDisableTooltips.Size = new System.Drawing.Size(107, 19);
            this.checkBoxDisableTooltips.TabIndex = 13;
            this.checkBoxDisableTooltips.Text = "Disable tooltips";
            this.checkBoxDisableTooltips.UseVisualStyleBackColor = true;
            this.checkBoxDisableTooltips.CheckedChanged += new System.EventHandler(this.checkBoxDisableTooltips_CheckedChanged);
            // 
            // checkBoxOnHoverShowSummary
            // 
            this.checkBoxOnHoverShowSummary.AutoSize = true;
            this.checkBoxOnHoverShowSummary.Location = new System.Drawing.Point(13, 34);
            this.checkBoxOnHoverShowSummary.Name = "checkBoxOnHoverShowSummary";
            this.checkBoxOnHoverShowSummary.Size = new System.Drawing.Size(194, 19);
            this.checkBoxOnHoverShowSummary.TabIndex = 12;
            this.checkBoxOnHoverShowSummary.Text = "Show article summary in tooltip";
            this.checkBoxOnHoverShowSummary.UseVisualStyleBackColor = true;
            this.checkBoxOnHoverShowSummary.CheckedChanged += new System.EventHandler(this.checkBoxOnHoverShowSummary_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.labelReader2);
            this.tabPage5.Controls.Add(this.numericUpDownFeedTreeWidth);
            this.tabPage5.Controls.Add(this.labelReader1);
            this.tabPage5.Controls.Add(this.checkBoxEnableReader);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(377, 284);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Reading Panel";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // labelReader2
            // 
            this.labelReader2.AutoSize = true;
            this.labelReader2.Location = new System.Drawing.Point(210, 34);
            this.labelReader2.Name = "labelReader2";
            this.labelReader2.Size = new System.Drawing.Size(110, 15);
            this.labelReader2.TabIndex = 20;
            this.labelReader2.Text = "(Between 50 to 600)";
            // 
            // numericUpDownFeedTreeWidth
            // 
            this.numericUpDownFeedTreeWidth.Location = new System.Drawing.Point(128, 32);
            this.numericUpDownFeedTreeWidth.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDownFeedTreeWidth.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownFeedTreeWidth.Name = "numericUpDownFeedTreeWidth";
            this.numericUpDownFeedTreeWidth.Size = new System.Drawing.Size(73, 23);
            this.numericUpDownFeedTreeWidth.TabIndex = 19;
            this.numericUpDownFeedTreeWidth.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // labelReader1
            // 
            this.labelReader1.AutoSize = true;
            this.labelReader1.Location = new System.Drawing.Point(31, 34);
            this.labelReader1.Name = "labelReader1";
            this.labelReader1.Size = new System.Drawing.Size(95, 15);
            this.labelReader1.TabIndex = 17;
            this.labelReader1.Text = "Article list width:";
            // 
            // checkBoxEnableReader
            // 
            this.checkBoxEnableReader.AutoSize = true;
            this.checkBoxEnableReader.Location = new System.Drawing.Point(13, 9);
            this.checkBoxEnableReader.Name = "checkBoxEnableReader";
            this.checkBoxEnableReader.Size = new System.Drawing.Size(140, 19);
            this.checkBoxEnableReader.TabIndex = 0;
            this.checkBoxEnableReader.Text = "Enable internal reader";
            this.checkBoxEnableReader.UseVisualStyleBackColor = true;
            this.checkBoxEnableReader.CheckedChanged += new System.EventHandler(this.checkBoxEnableReader_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkBoxShowFeedTreeLines);
            this.tabPage3.Controls.Add(this.checkBoxActivateScripting);
            this.tabPage3.Controls.Add(this.checkBoxMinimizeToTray);
            this.tabPage3.Controls.Add(this.checkBoxStartOnSystem);
            this.tabPage3.Controls.Add(this.checkBoxRefreshFeedsOnStartUp);
            this.tabPage3.Controls.Add(this.checkBoxSaveWinPos);
            this.tabPage3.Controls.Add(this.checkBoxConfirmFeedRemoval);
            this.tabPage3.Controls.Add(this.checkBoxLastExportPath);
            this.tabPage3.Controls.Add(this.checkBoxAddedFeedUrls);
            this.tabPage3.Location = new System.Drawing.Point(4, 24);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(377, 284);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Misc";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowFeedTreeLines
            // 
            this.checkBoxShowFeedTreeLines.AutoSize = true;
            this.checkBoxShowFeedTreeLines.Location = new System.Drawing.Point(13, 193);
            this.checkBoxShowFeedTreeLines.Name = "checkBoxShowFeedTreeLines";
            this.checkBoxShowFeedTreeLines.Size = new System.Drawing.Size(148, 19);
            this.checkBoxShowFeedTreeLines.TabIndex = 8;
            this.checkBoxShowFeedTreeLines.Text = "Show lines in article list";
            this.checkBoxShowFeedTreeLines.UseVisualStyleBackColor = true;
            // 
            // checkBoxActivateScripting
            // 
            this.checkBoxActivateScripting.AutoSize = true;
            this.checkBoxActivateScripting.Location = new System.Drawing.Point(13, 168);
            this.checkBoxActivateScripting.Name = "checkBoxActivateScripting";
            this.checkBoxActivateScripting.Size = new System.Drawing.Size(190, 19);
            this.checkBoxActivateScripting.TabIndex = 7;
            this.checkBoxActivateScripting.Text = "Enable scripting (Needs restart)";
            this.checkBoxActivateScripting.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinimizeToTray
            // 
            this.checkBoxMinimizeToTray.AutoSize = true;
            this.checkBoxMinimizeToTray.Location = new System.Drawing.Point(13, 120);
            this.checkBoxMinimizeToTray.Name = "checkBoxMinimizeToTray";
            this.checkBoxMinimizeToTray.Size = new System.Drawing.Size(152, 19);
            this.checkBoxMinimizeToTray.TabIndex = 6;
            this.checkBoxMinimizeToTray.Text = "Minimize to system tray";
            this.checkBoxMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartOnSystem
            // 
            this.checkBoxStartOnSystem.AutoSize = true;
            this.checkBoxStartOnSystem.Location = new System.Drawing.Point(13, 143);
            this.checkBoxStartOnSystem.Name = "checkBoxStartOnSystem";
            this.checkBoxStartOnSystem.Size = new System.Drawing.Size(193, 19);
            this.checkBoxStartOnSystem.TabIndex = 5;
            this.checkBoxStartOnSystem.Text = "Start Crayfish on system startup";
            this.checkBoxStartOnSystem.UseVisualStyleBackColor = true;
            this.checkBoxStartOnSystem.CheckedChanged += new System.EventHandler(this.checkBoxStartOnSystem_CheckedChanged);
            // 
            // PreferencesDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(485, 335);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Crayfish Preferences";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefreshFeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownArticleCount)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFeedTreeWidth)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxAddedFeedUrls;
        private System.Windows.Forms.CheckBox checkBoxLastExportPath;
        private System.Windows.Forms.CheckBox checkBoxSaveWinPos;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownRefreshFeed;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownArticleCount;
        private System.Windows.Forms.CheckBox checkBoxConfirmFeedRemoval;
        private System.Windows.Forms.CheckBox checkBoxRefreshFeedsOnStartUp;
        private System.Windows.Forms.CheckBox checkBoxNewArticleNotification;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckedListBox checkedListBoxFeeds;
        private System.Windows.Forms.Label labelExplain;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxMinimizeToTray;
        private System.Windows.Forms.CheckBox checkBoxStartOnSystem;
        private System.Windows.Forms.CheckBox checkBoxSpeakNotifications;
        private System.Windows.Forms.CheckBox checkBoxActivateScripting;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.CheckBox checkBoxOnHoverShowSummary;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.CheckBox checkBoxEnableReader;
        private System.Windows.Forms.NumericUpDown numericUpDownFeedTreeWidth;
        private System.Windows.Forms.Label labelReader1;
        private System.Windows.Forms.Label labelReader2;
        private System.Windows.Forms.CheckBox checkBoxShowFeedTreeLines;
        private System.Windows.Forms.CheckBox checkBoxDisableTooltips;
    }
}
