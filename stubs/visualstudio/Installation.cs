// Stand-in for the installers of Visual Studio and of the report designers: this machine has
// none. It writes into the registry in force (MONO_REGISTRY_PATH, HOME) what they would write.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace ReportDesigner.Switcher
{
    internal static class Installation
    {
        /// <summary>
        /// The Visual Studio versions installed; 10.0 and 12.0 are not.
        /// </summary>
        internal static readonly int[] VisualStudioVersions = {11, 14};

        /// <summary>
        /// The designers registered with each version, designer 11 with the higher priority.
        /// Designer 9 is not installed.
        /// </summary>
        internal static readonly string[] Editors = {Logic.ARN10_EDITOR_GUID, Logic.ARN11_EDITOR_GUID};

        internal static readonly string[] Extensions = {Logic.RpxExt, Logic.RdlxExt, Logic.RdlxMasterExt};

        /// <summary>
        /// The key of a Visual Studio version under HKLM and HKCU, with its SOFTWARE prefix.
        /// </summary>
        internal static string VisualStudioKey(int version)
        {
            return string.Format(@"{0}Microsoft\VisualStudio\{1}.0", AssemblyInfo.SoftwareKeyPrefix, version);
        }

        private static void Main()
        {
            Install(VisualStudioVersions);
        }

        internal static void Install(IEnumerable<int> visualStudioVersions)
        {
            var installDir = typeof(Installation).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .Single(attribute => attribute.Key == "InstallDir").Value;

            foreach (var version in visualStudioVersions)
            {
                var keyPath = VisualStudioKey(version);
                using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                    key.SetValue("InstallDir", installDir);
                for (var i = 0; i < Editors.Length; i++)
                {
                    using (var key = Registry.LocalMachine.CreateSubKey(keyPath + @"\Editors\" + Editors[i] + @"\Extensions"))
                    {
                        foreach (var extension in Extensions)
                            key.SetValue(extension, 40 + i * 10, RegistryValueKind.DWord);
                    }
                }
                // The user has started this version once.
                Registry.CurrentUser.CreateSubKey(keyPath).Close();
            }

            using (var key = Registry.LocalMachine.CreateSubKey(AssemblyInfo.SoftwareKeyPrefix + AssemblyInfo.ActiveReportsKey))
                key.SetValue("InstallDir", installDir);

            foreach (var hive in new[] {Registry.LocalMachine, Registry.CurrentUser})
            {
                hive.CreateSubKey(AssemblyInfo.SoftwareKeyPrefix + @"Classes\.rpx\DefaultIcon").Close();
                hive.CreateSubKey(AssemblyInfo.SoftwareKeyPrefix + @"Classes\rpxfile\DefaultIcon").Close();
            }
        }
    }
}
