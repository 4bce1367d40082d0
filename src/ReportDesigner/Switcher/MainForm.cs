/*
 * Lets the user pick which report designer opens .rpx files and which opens .rdlx files, and
 * writes that choice through the static Logic class. The constructor labels each radio button and
 * stores the matching editor GUID in its Tag, then ReadEditors loads the current state from Logic.
 * Apply reads the checked GUID of each group, passes it to Logic.SetEditorActive once per
 * extension, asks Logic.UpdateVisualStudios to refresh Visual Studio and reports the outcome in a
 * message box. A failure keeps its text in failureDetails for the details link, and every Apply
 * ends by reading the state back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using ReportDesigner.Switcher.Properties;

namespace ReportDesigner.Switcher
{
    /// <summary>
    /// The main window: one group of designers for .rpx files and one for .rdlx files. Each radio
    /// button carries its editor GUID in Tag.
    /// </summary>
    internal partial class MainForm : Form
    {
        /// <summary>
        /// What went wrong in the last Apply that failed, shown by the details link.
        /// </summary>
        private string failureDetails;

        public MainForm()
        {
            InitializeComponent();

            Text = Resources.FormCaption;
            captionLabel.Text = Resources.Caption;
            rpxGroupBox.Text = Resources.RpxDesigner;
            rdlxGroupBox.Text = Resources.RdlxDesigner;
            rpxAr9RadioButton.Text = rdlxAr9RadioButton.Text = Resources.AR9;
            rpxAr10RadioButton.Text = rdlxAr10RadioButton.Text = Resources.AR10;
            rpxAr11RadioButton.Text = rdlxAr11RadioButton.Text = Resources.AR11;
            // The rpx and rdlx buttons of one version carry the same GUID, so GetCheckedEditor
            // turns the checked button of either group into the editor to write, whatever text the
            // button shows.
            rpxAr9RadioButton.Tag = rdlxAr9RadioButton.Tag = Logic.ARN9_EDITOR_GUID;
            rpxAr10RadioButton.Tag = rdlxAr10RadioButton.Tag = Logic.ARN10_EDITOR_GUID;
            rpxAr11RadioButton.Tag = rdlxAr11RadioButton.Tag = Logic.ARN11_EDITOR_GUID;
            detailsLinkLabel.Text = Resources.DetailsLink;
            applyButton.Text = Resources.Apply;
            closeButton.Text = Resources.Close;

            // Runs once the texts and Tags are set, so a new form shows what Logic reads before
            // any Apply.
            ReadEditors();
        }

        /// <summary>
        /// Shows which designers are installed (enabled) and which one is active (checked).
        /// </summary>
        private void ReadEditors()
        {
            // Enabled and Checked are set separately, so a button can be checked while disabled,
            // and Apply then still passes its GUID on.
            rpxAr9RadioButton.Enabled = Logic.IsAr9RpxEditorSelectable;
            rpxAr10RadioButton.Enabled = Logic.IsAr10RpxEditorSelectable;
            rpxAr11RadioButton.Enabled = Logic.IsAr11RpxEditorSelectable;
            // Setting Checked to true on a RadioButton unchecks its siblings in the same GroupBox.
            // When no designer is active, all three stay unchecked and Apply skips this group.
            rpxAr9RadioButton.Checked = Logic.IsAr9RpxEditorActive;
            rpxAr10RadioButton.Checked = Logic.IsAr10RpxEditorActive;
            rpxAr11RadioButton.Checked = Logic.IsAr11RpxEditorActive;

            rdlxAr9RadioButton.Enabled = Logic.IsAr9RdlxEditorSelectable;
            rdlxAr10RadioButton.Enabled = Logic.IsAr10RdlxEditorSelectable;
            rdlxAr11RadioButton.Enabled = Logic.IsAr11RdlxEditorSelectable;
            rdlxAr9RadioButton.Checked = Logic.IsAr9RdlxEditorActive;
            rdlxAr10RadioButton.Checked = Logic.IsAr10RdlxEditorActive;
            rdlxAr11RadioButton.Checked = Logic.IsAr11RdlxEditorActive;
        }

        /// <summary>
        /// Returns the editor GUID of the checked radio button in the group, or null.
        /// </summary>
        private static string GetCheckedEditor(GroupBox group)
        {
            // Only the group's direct children are searched. The cast holds because the
            // constructor puts a GUID string in every button's Tag, and with nothing checked
            // FirstOrDefault yields null.
            return group.Controls.OfType<RadioButton>().Where(radio => radio.Checked)
                .Select(radio => (string) radio.Tag).FirstOrDefault();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // Hidden first, so the details of an earlier failure are not offered after this Apply
            // succeeds. ShowFailure shows the link again.
            detailsLinkLabel.Visible = false;
            try
            {
                var rpxEditor = GetCheckedEditor(rpxGroupBox);
                // A null GUID leaves this extension's current choice as it is.
                if (rpxEditor != null)
                    Logic.SetEditorActive(rpxEditor, Logic.RpxExt);

                // Master reports open in the same designer as .rdlx reports.
                var rdlxEditor = GetCheckedEditor(rdlxGroupBox);
                if (rdlxEditor != null)
                {
                    // If this call throws, the master extension is not written and control goes to
                    // the catch blocks, which still lead to ReadEditors.
                    Logic.SetEditorActive(rdlxEditor, Logic.RdlxExt);
                    Logic.SetEditorActive(rdlxEditor, Logic.RdlxMasterExt);
                }

                // Runs only after every choice is written. Each failed run becomes one line of the
                // details, made from its file name and exit code.
                var failedRuns = Logic.UpdateVisualStudios();
                if (failedRuns.Count == 0)
                    ShowMessage(Resources.DesignerChangingSuccesseed, MessageBoxIcon.Information);
                else
                    ShowFailure(Resources.UpdatingVisualStudioFailed, MessageBoxIcon.Warning,
                        string.Join(Environment.NewLine, failedRuns.Select(run => string.Format(
                            Resources.ProcessFailedWithErrorCode, run.StartInfo.FileName, run.ExitCode))));
                // Disposed only after string.Join has read each run's StartInfo and ExitCode into
                // the details string.
                foreach (var run in failedRuns)
                    run.Dispose();
            }
            catch (Win32Exception ex)
            {
                // This catch comes first and gets the message reserved for a devenv process
                // failure.
                ShowFailure(Resources.DevEnvProcessFailed, MessageBoxIcon.Error, ex.Message);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is SecurityException)
            {
                // The filter gives access and security errors their own message and leaves
                // everything else to the catch-all below, such as a user key that cannot be
                // created.
                ShowFailure(Resources.Error_PermissionProblem, MessageBoxIcon.Error, ex.Message);
            }
            catch (Exception ex)
            {
                ShowFailure(Resources.Error_DesignerChangingFailed, MessageBoxIcon.Error, ex.Message);
            }

            // Runs after success and failure alike, so after an exception midway the buttons show
            // the part that was really written.
            ReadEditors();
        }

        /// <summary>
        /// Keeps the details for the link, shows the link and then the message.
        /// </summary>
        private void ShowFailure(string message, MessageBoxIcon icon, string details)
        {
            // Overwritten on each failure, so the link shows only the latest one. A later success
            // leaves the text but hides the link.
            failureDetails = details;
            detailsLinkLabel.Visible = true;
            ShowMessage(message, icon);
        }

        private void ShowMessage(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(this, message, Resources.FormCaption, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Shows what the last ShowFailure stored. The link is visible only between that failure
        /// and the next Apply.
        /// </summary>
        private void detailsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, failureDetails, Resources.Details, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
