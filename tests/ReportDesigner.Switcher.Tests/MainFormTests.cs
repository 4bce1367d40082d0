/*
 * Drives MainForm as a user would and checks both the window and the registry values Logic writes.
 * Each test resets the test registry and builds the form, whose constructor reads the editors. It
 * then checks radio buttons found by name and clicks Apply with PerformClick, while
 * CloseMessageBoxes closes each message box as it appears and records its text. The failure cases
 * then click the details link through reflection and compare the text of the box it opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ReportDesigner.Switcher.Properties;
using Xunit;
using static ReportDesigner.Switcher.Tests.TestRegistry;

namespace ReportDesigner.Switcher.Tests
{
    /// <summary>
    /// The jobs, through the main window.
    /// </summary>
    public class MainFormTests
    {
        public MainFormTests()
        {
            // Reset also clears DEVENV_SETUP_EXIT_CODE, so a value set by one test does not leak
            // into the next.
            Reset();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls, so buttons inside the group boxes are found. Single throws
            // if the name matches no control or several.
            return (T) form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void StartShowsInstalledAndActiveDesigners()
        {
            using (var form = new MainForm())
            {
                foreach (var type in new[] {"rpx", "rdlx"})
                {
                    // Installation registers only designers 10 and 11, and 11's priority of 50
                    // beats 10's 40 in both groups.
                    Assert.False(Find<RadioButton>(form, type + "Ar9RadioButton").Enabled);
                    Assert.True(Find<RadioButton>(form, type + "Ar10RadioButton").Enabled);
                    Assert.True(Find<RadioButton>(form, type + "Ar11RadioButton").Enabled);
                    Assert.False(Find<RadioButton>(form, type + "Ar10RadioButton").Checked);
                    Assert.True(Find<RadioButton>(form, type + "Ar11RadioButton").Checked);
                }
            }
        }

        [Fact]
        public void ApplyMakesTheChosenDesignersActive()
        {
            using (var form = new MainForm())
            {
                // Shown before Apply because the message boxes take this form as their owner.
                // CloseMessageBoxes skips MainForm itself.
                form.Show();
                Find<RadioButton>(form, "rpxAr10RadioButton").Checked = true;
                Find<RadioButton>(form, "rdlxAr10RadioButton").Checked = true;

                // PerformClick runs applyButton_Click at once. The timer closes the box it raises,
                // and the list gets one "caption: text" entry per box.
                var shown = CloseMessageBoxes(Find<Button>(form, "applyButton").PerformClick);

                Assert.Equal(new[] {Resources.FormCaption + ": " + Resources.DesignerChangingSuccesseed}, shown);
                foreach (var version in VisualStudioVersions)
                {
                    foreach (var extension in Installation.Extensions)
                    {
                        // The rdlx choice also goes to the master extension, so all three
                        // extensions carry designer 10 with Type 1 in every version.
                        Assert.Equal(Logic.ARN10_EDITOR_GUID, GetUserChoice(version, extension, "Custom"));
                        Assert.Equal(1, GetUserChoice(version, extension, "Type"));
                    }
                }
                // Still checked after ReadEditors has re-read what Apply wrote.
                Assert.True(Find<RadioButton>(form, "rpxAr10RadioButton").Checked);
                Assert.True(Find<RadioButton>(form, "rdlxAr10RadioButton").Checked);
                Assert.False(Find<LinkLabel>(form, "detailsLinkLabel").Visible);
            }
        }

        [Fact]
        public void ApplyThatFailsInVisualStudioOffersTheDetails()
        {
            // Set before the form is built, and each devenv run is expected to exit with this
            // code. Nothing is changed in the form, so Apply writes the designer 11 choices it
            // starts with.
            Environment.SetEnvironmentVariable("DEVENV_SETUP_EXIT_CODE", "3");
            using (var form = new MainForm())
            {
                form.Show();

                var shown = CloseMessageBoxes(Find<Button>(form, "applyButton").PerformClick);

                Assert.Equal(new[] {Resources.FormCaption + ": " + Resources.UpdatingVisualStudioFailed}, shown);
                var link = Find<LinkLabel>(form, "detailsLinkLabel");
                Assert.True(link.Visible);
                // One line per version, each naming devenv.exe under InstallDir with exit code 3,
                // joined with newlines just as applyButton_Click joins them.
                var failedRun = string.Format(Resources.ProcessFailedWithErrorCode, Path.Combine(InstallDir, "devenv.exe"), 3);
                Assert.Equal(new[] {Resources.Details + ": " + string.Join(Environment.NewLine, VisualStudioVersions.Select(version => failedRun))},
                    CloseMessageBoxes(() => ClickLink(link)));
            }
        }

        [Fact]
        public void ApplyThatCannotWriteTheUsersChoiceOffersTheDetails()
        {
            // Without version 14's HKCU key, Apply is expected to fail with the message naming
            // version 14, which reaches the catch-all in applyButton_Click.
            Registry.CurrentUser.DeleteSubKeyTree(Installation.VisualStudioKey(14));
            using (var form = new MainForm())
            {
                form.Show();
                Find<RadioButton>(form, "rpxAr10RadioButton").Checked = true;

                var shown = CloseMessageBoxes(Find<Button>(form, "applyButton").PerformClick);

                Assert.Equal(new[] {Resources.FormCaption + ": " + Resources.Error_DesignerChangingFailed}, shown);
                Assert.Equal(new[] {Resources.Details + ": " + string.Format(Resources.FailedToCreateOrOpenDefaultEditorsRegistryKey, 14)},
                    CloseMessageBoxes(() => ClickLink(Find<LinkLabel>(form, "detailsLinkLabel"))));
                // Version 10, the lowest, was written before 14 failed.
                Assert.True(Find<RadioButton>(form, "rpxAr10RadioButton").Checked);
            }
        }

        private static void ClickLink(LinkLabel link)
        {
            // LinkLabel has no public way to raise LinkClicked, so the protected OnLinkClicked is
            // invoked with Links[0]. That raises the event and runs detailsLinkLabel_LinkClicked.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] {new LinkLabelLinkClickedEventArgs(link.Links[0])});
        }
    }
}
