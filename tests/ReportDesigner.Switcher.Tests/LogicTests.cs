/*
 * Checks, directly against the registry, how Logic decides which designer is selectable and active
 * for an extension and what SetEditorActive writes. Each test starts from TestRegistry.Reset,
 * where Installation registers designer 10 at priority 40 and designer 11 at priority 50 for every
 * extension in versions 10, 11 and 14. Each test then changes priorities, user choices or
 * registrations through TestRegistry's helpers before asserting on Logic's properties or on the
 * values written.
 */
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;
using static ReportDesigner.Switcher.Tests.TestRegistry;

namespace ReportDesigner.Switcher.Tests
{
    /// <summary>
    /// The rules in Logic that the jobs rest on. Designers 10 and 11 are registered with each
    /// version, 11 with the higher priority.
    /// </summary>
    public class LogicTests
    {
        public LogicTests()
        {
            // xUnit builds a new instance for each Fact, so every test starts from a freshly
            // written registry.
            Reset();
        }

        [Fact]
        public void PriorityWinsOnlyWhenStrictlyHighest()
        {
            // Priority 50 ties designer 11's installed 50, and the test expects neither designer
            // to be active. With 51, designer 10 is strictly highest and wins.
            SetPriority(10, Logic.ARN10_EDITOR_GUID, Logic.RpxExt, 50);
            Assert.False(Logic.IsAr10RpxEditorActive);
            Assert.False(Logic.IsAr11RpxEditorActive);

            SetPriority(10, Logic.ARN10_EDITOR_GUID, Logic.RpxExt, 51);
            Assert.True(Logic.IsAr10RpxEditorActive);
            Assert.False(Logic.IsAr11RpxEditorActive);
        }

        [Fact]
        public void UsersCustomChoiceWinsUnlessItNamesAnUnregisteredEditor()
        {
            // A Type 1 choice naming designer 10 outranks its lower priority of 40.
            SetUserChoice(10, Logic.RpxExt, Logic.ARN10_EDITOR_GUID, 1);
            Assert.True(Logic.IsAr10RpxEditorActive);
            Assert.False(Logic.IsAr11RpxEditorActive);

            // Designer 9 is not registered, so this choice is expected to be ignored, and priority
            // picks designer 11 again.
            SetUserChoice(10, Logic.RpxExt, Logic.ARN9_EDITOR_GUID, 1);
            Assert.False(Logic.IsAr10RpxEditorActive);
            Assert.True(Logic.IsAr11RpxEditorActive);
        }

        [Fact]
        public void Version10IgnoresCustomUnlessTypeIs1()
        {
            // Same GUID as the first case of the previous test, but with Type 0 the priority rule
            // decides.
            SetUserChoice(10, Logic.RpxExt, Logic.ARN10_EDITOR_GUID, 0);
            Assert.False(Logic.IsAr10RpxEditorActive);
            Assert.True(Logic.IsAr11RpxEditorActive);
        }

        [Fact]
        public void AnyVersionMakesADesignerSelectableButTheLowestWithItRegisteredDecidesTheActiveOne()
        {
            // A choice in version 11 alone changes nothing, because version 10 is the lowest
            // version with designer 10 registered.
            SetUserChoice(11, Logic.RpxExt, Logic.ARN10_EDITOR_GUID, 1);
            Assert.False(Logic.IsAr10RpxEditorActive);

            // After these deletions only version 14 registers designer 10. It stays selectable,
            // and version 14 now decides which designer is active.
            Registry.LocalMachine.DeleteSubKeyTree(Installation.VisualStudioKey(10) + @"\Editors\" + Logic.ARN10_EDITOR_GUID);
            Registry.LocalMachine.DeleteSubKeyTree(Installation.VisualStudioKey(11) + @"\Editors\" + Logic.ARN10_EDITOR_GUID);
            Assert.True(Logic.IsAr10RpxEditorSelectable);
            Assert.False(Logic.IsAr10RpxEditorActive);

            // The write is expected to land in version 14, the version that now decides.
            Logic.SetEditorActive(Logic.ARN10_EDITOR_GUID, Logic.RpxExt);
            Assert.True(Logic.IsAr10RpxEditorActive);

            // Removing the last registration leaves no version that offers designer 10.
            Registry.LocalMachine.DeleteSubKeyTree(Installation.VisualStudioKey(14) + @"\Editors\" + Logic.ARN10_EDITOR_GUID);
            Assert.False(Logic.IsAr10RpxEditorSelectable);
        }

        [Fact]
        public void SetEditorActiveTouchesOnlyVersionsWhereTheEditorIsRegisteredAndNotActive()
        {
            // Priority 60 makes designer 10 already active in version 11, and version 14 no longer
            // registers it, so only version 10 should get a Custom value.
            SetPriority(11, Logic.ARN10_EDITOR_GUID, Logic.RpxExt, 60);
            Registry.LocalMachine.DeleteSubKeyTree(Installation.VisualStudioKey(14) + @"\Editors\" + Logic.ARN10_EDITOR_GUID);

            Logic.SetEditorActive(Logic.ARN10_EDITOR_GUID, Logic.RpxExt);

            Assert.Equal(new object[] {Logic.ARN10_EDITOR_GUID, null, null},
                VisualStudioVersions.Select(version => GetUserChoice(version, Logic.RpxExt, "Custom")));
        }

        [Fact]
        public void SetEditorActiveSetsTheRpxIconOnlyForANumberedDesignerWithAnInstallDir()
        {
            // The HKCU rpxfile key is gone, so the last expected icon stays null even after
            // designer 11 is chosen.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Classes\rpxfile");

            // Neither a .rdlx choice nor designer 10 for .rpx is expected to write any icon.
            Logic.SetEditorActive(Logic.ARN11_EDITOR_GUID, Logic.RdlxExt);
            Logic.SetEditorActive(Logic.ARN10_EDITOR_GUID, Logic.RpxExt);
            Assert.Equal(new object[] {null, null, null, null}, GetRpxIcons());

            // Choosing designer 11 for .rpx is expected to set the icon under InstallDir in the
            // three DefaultIcon keys that still exist.
            Logic.SetEditorActive(Logic.ARN11_EDITOR_GUID, Logic.RpxExt);
            var icon = Path.Combine(InstallDir, @"Icons\FileRpx.ico");
            Assert.Equal(new object[] {icon, icon, icon, null}, GetRpxIcons());
        }

        /// <summary>
        /// The .rpx and rpxfile icons of HKLM, then of HKCU.
        /// </summary>
        private static object[] GetRpxIcons()
        {
            // Reads each key's default value, named by the empty string. Installation creates
            // these keys without one, so null means nothing was written.
            return new[] {Registry.LocalMachine, Registry.CurrentUser}
                .SelectMany(hive => new[] {@"SOFTWARE\Classes\.rpx\DefaultIcon", @"SOFTWARE\Classes\rpxfile\DefaultIcon"}
                    .Select(keyPath => GetValue(hive, keyPath, "")))
                .ToArray();
        }
    }
}
