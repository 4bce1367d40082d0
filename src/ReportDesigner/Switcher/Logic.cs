/*
 * Reports and changes which registered editor the IDE uses to open rpx and rdlx files, for each
 * IDE version found installed when the class is first used. Registration and priorities are read
 * from LocalMachine editor keys. The user's choice is kept in CurrentUser Default Editors keys as
 * a Custom GUID and a Type value. Every lookup goes through OpenKey, which tries the Wow6432Node
 * path before the plain SOFTWARE path, and GetRegistryKeyValue, which falls back to a default when
 * a key or value is missing. SetEditorActive writes the user choice and then points the rpx
 * file-type icon at the matching product's icon file. UpdateVisualStudios runs each IDE executable
 * with /setup and returns the runs that failed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ReportDesigner.Switcher.Properties;
#pragma warning disable 618

namespace ReportDesigner.Switcher
{
    /// <summary>
    /// The only cached state is the installed-version list. Every other answer is read from the
    /// registry again on each call, so the properties reflect changes made by other processes.
    /// </summary>
    internal static class Logic
    {
        /// <summary>
        /// {0} is the version number, so 11 yields the 11.0 key. OpenKey later adds the SOFTWARE
        /// prefix.
        /// </summary>
        private const string VS_REG_KEY_TEMPLATE = @"Microsoft\VisualStudio\{0}.0";

        /// <summary>
        /// {1} is an editor GUID. Under this key each value name is an extension, and its DWORD is
        /// that editor's priority for the extension.
        /// </summary>
        private const string VS_EDITOR_EXTENSION_REG_KEY_TEMPLATE =
            @"Microsoft\VisualStudio\{0}.0\Editors\{1}\Extensions";

        /// <summary>
        /// {1} is the extension. This key is read and written under CurrentUser and holds the
        /// Custom and Type values.
        /// </summary>
        private const string VS_CURRENT_USERS_DEFAULT_REG_KEY_TEMPLATE =
            @"Microsoft\VisualStudio\{0}.0\Default Editors\{1}";

        private const int VS_2010 = 10;
        private const int VS_2012 = 11;
        private const int VS_2013 = 12;
        private const int VS_2015 = 14;

        /// <summary>
        /// Evaluated once, at type initialization, in ascending version order. It keeps only
        /// versions whose InstallDir points at an existing devenv.exe, so an IDE installed later is
        /// not seen until the process restarts.
        /// </summary>
        private static readonly int[] InstalledVisualStudioVersions = new[] {VS_2010, VS_2012, VS_2013, VS_2015}
            .Where(version => GetVSExecutablePath(version) != null)
            .ToArray();

        internal const string ARN11_EDITOR_GUID = "{a0baab4b-3d7c-4595-808f-675408ae8a14}";
        internal const string ARN10_EDITOR_GUID = "{56E74812-13A2-455B-A91B-50FD98F99889}";
        internal const string ARN9_EDITOR_GUID = "{E59E97CE-032A-4FB8-BA9A-181B05DD5754}";
        internal const string ARN8_EDITOR_GUID = "{A5B50948-368B-4B3E-9B52-535FCA0F4DD6}";
        internal const string ARN7_EDITOR_GUID = "{b77a460f-a170-4dd2-865b-ca4f9a84876c}";
        internal const string ARN6_EDITOR_GUID = "{87B15C40-DD92-428D-9B59-C5A673485608}";
        internal const string DDR_EDITOR_GUID = "{F9D33CC4-F549-44A8-A22C-003009F57A68}";

        internal const string RpxExt = "rpx";
        internal const string RdlxExt = "rdlx";
        internal const string RdlxMasterExt = "rdlx-master";

        /// <summary>
        /// {0} is the extension without the dot, so rpx gives SOFTWARE\Classes\.rpx\DefaultIcon and
        /// SOFTWARE\Classes\rpxfile\DefaultIcon. These paths are opened directly on the hive,
        /// without OpenKey's prefixes.
        /// </summary>
        private const string EXT_REG_KEY_TEMPLATE1 = @"SOFTWARE\Classes\.{0}\DefaultIcon";
        private const string EXT_REG_KEY_TEMPLATE2 = @"SOFTWARE\Classes\{0}file\DefaultIcon";

        private const string AR6_PRODUCT_KEY = @"GrapeCity\ActiveReports 6\SampleDB";
        private const string AR7_PRODUCT_KEY = @"GrapeCity\ActiveReports Developer\v7";
        private const string AR8_PRODUCT_KEY = @"GrapeCity\ActiveReports\v8";
        private const string AR9_PRODUCT_KEY = @"GrapeCity\ActiveReports\v9";
        private const string AR10_PRODUCT_KEY = @"GrapeCity\ActiveReports\v10";
        private const string AR11_PRODUCT_KEY = @"GrapeCity\ActiveReports\v11";

        private const string AR6_INSTALLDIR_NAME = "";
        private const string AR7_INSTALLDIR_NAME = "InstallDir";
        private const string AR8_INSTALLDIR_NAME = "InstallDir";
        private const string AR9_INSTALLDIR_NAME = "InstallDir";
        private const string AR10_INSTALLDIR_NAME = "InstallDir";
        private const string AR11_INSTALLDIR_NAME = "InstallDir";

        private const string IconsFileRpx = @"Icons\FileRpx.ico";

        /// <summary>
        /// Stripped from the end of the install path read for ARN6_EDITOR_GUID before the icon path
        /// is built, e.g. C:\Prod\Data becomes C:\Prod.
        /// </summary>
        private const string AR6_INSTALLDIR_SUFFIX = @"\Data";


        /// <summary>
        /// The Selectable properties are true when any installed version registers the editor for
        /// the extension. They do not say in which version, or whether the user has chosen it.
        /// </summary>
        public static bool IsAr6RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN6_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr7RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN7_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr8RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN8_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr9RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN9_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr10RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN10_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr11RpxEditorSelectable
        {
            get { return IsEditorSelectable(ARN11_EDITOR_GUID, RpxExt); }
        }

        public static bool IsDdrRdlxEditorSelectable
        {
            get { return IsEditorSelectable(DDR_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr7RdlxEditorSelectable
        {
            get { return IsEditorSelectable(ARN7_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr8RdlxEditorSelectable
        {
            get { return IsEditorSelectable(ARN8_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr9RdlxEditorSelectable
        {
            get { return IsEditorSelectable(ARN9_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr10RdlxEditorSelectable
        {
            get { return IsEditorSelectable(ARN10_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr11RdlxEditorSelectable
        {
            get { return IsEditorSelectable(ARN11_EDITOR_GUID, RdlxExt); }
        }

        /// <summary>
        /// The Active properties apply the Custom/Type and priority rules of IsEditorLocallyActive
        /// to the lowest installed version that registers the editor.
        /// </summary>
        public static bool IsAr6RpxEditorActive
        {
            get { return IsEditorActive(ARN6_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr7RpxEditorActive
        {
            get { return IsEditorActive(ARN7_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr8RpxEditorActive
        {
            get { return IsEditorActive(ARN8_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr9RpxEditorActive
        {
            get { return IsEditorActive(ARN9_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr10RpxEditorActive
        {
            get { return IsEditorActive(ARN10_EDITOR_GUID, RpxExt); }
        }

        public static bool IsAr11RpxEditorActive
        {
            get { return IsEditorActive(ARN11_EDITOR_GUID, RpxExt); }
        }

        public static bool IsDdrRdlxEditorActive
        {
            get { return IsEditorActive(DDR_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr7RdlxEditorActive
        {
            get { return IsEditorActive(ARN7_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr8RdlxEditorActive
        {
            get { return IsEditorActive(ARN8_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr9RdlxEditorActive
        {
            get { return IsEditorActive(ARN9_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr10RdlxEditorActive
        {
            get { return IsEditorActive(ARN10_EDITOR_GUID, RdlxExt); }
        }

        public static bool IsAr11RdlxEditorActive
        {
            get { return IsEditorActive(ARN11_EDITOR_GUID, RdlxExt); }
        }

        /// <summary>
        /// Registration is read from LocalMachine only, so a per-user editor entry never makes an
        /// editor selectable.
        /// </summary>
        private static bool IsEditorSelectable(string editorGuid, string extension)
        {
            return InstalledVisualStudioVersions.Length > 0 &&
                   InstalledVisualStudioVersions.Any(vsVersion => IsEditorLocallyRegistered(vsVersion, editorGuid, extension));
        }

        private static bool IsEditorActive(string editorGuid, string extension)
        {
            if (InstalledVisualStudioVersions.Length <= 0)
                return false;

            // Only the lowest installed version that has this editor registered is consulted. With 11
            // and 14 installed and the editor under both, the state under 14.0 never affects the result.
            var registeredVersions = InstalledVisualStudioVersions
                .Where(vsVersion => IsEditorLocallyRegistered(vsVersion, editorGuid, extension)).ToArray();
            return registeredVersions.Length > 0 &&
                   IsEditorLocallyActive(registeredVersions.Min(), extension, editorGuid);
        }

        /// <summary>
        /// An editor counts as registered when its Extensions key holds a non-negative priority for
        /// the extension; a priority of 0 still counts.
        /// </summary>
        private static bool IsEditorLocallyRegistered(int visualStudioVersion, string editorGuid, string extension)
        {
            return GetExtensionEditorPriority(visualStudioVersion, editorGuid, extension) != null;
        }

        /// <summary>
        /// The editor must be registered in this version first. After that, an honoured CurrentUser
        /// Custom GUID decides, and otherwise the highest LocalMachine priority decides.
        /// </summary>
        private static bool IsEditorLocallyActive(int visualStudioVersion, string extension, string editorGuid)
        {
            if (!IsEditorLocallyRegistered(visualStudioVersion, editorGuid, extension))
                return false;

            string keyPath = string.Format(VS_CURRENT_USERS_DEFAULT_REG_KEY_TEMPLATE, visualStudioVersion, extension);

            // A missing key or value yields null for Custom and -1 for Type.
            string activeEditorGuid = GetRegistryKeyValue(Registry.CurrentUser, keyPath, "Custom", (string) null);

            int typeValue = GetRegistryKeyValue(Registry.CurrentUser, keyPath, "Type", -1);
            // Only version 10 can ignore Custom: there, any Type other than 1, including a missing
            // one, discards the stored Custom and leaves priority to decide. For other versions
            // Type is not consulted at all.
            var isExtensionsMigrated =
                visualStudioVersion == VS_2010 &&
                (typeValue == -1 || typeValue != 1); //1 stands for Custom editor used by user, 0-for extensions migrated

            if (activeEditorGuid != null && !isExtensionsMigrated)
            {
                if (StringsEqual(activeEditorGuid, editorGuid))
                    return true;

                // A Custom GUID naming an editor that is not registered for this extension does
                // not block anything. Control falls through to the priority rule, so a stale
                // choice loses its effect.
                if (IsEditorLocallyRegistered(visualStudioVersion, activeEditorGuid, extension))
                    return false;
            }

            return IsEditorActiveByPriority(visualStudioVersion, extension, editorGuid);
        }

        private static bool IsEditorActiveByPriority(int visualStudioVersion, string extension, string editorGuid)
        {
            int? editorPriority = GetExtensionEditorPriority(visualStudioVersion, editorGuid, extension);
            return editorPriority != null &&
                   IsEditorHasHighestPriority(visualStudioVersion, extension, editorGuid, editorPriority.Value);
        }

        /// <summary>
        /// True only when editorPriority is strictly above every other editor's priority for the
        /// extension. A tie with another editor gives false.
        /// </summary>
        private static bool IsEditorHasHighestPriority(int visualStudioVersion, string extension, string editorGuid,
            int editorPriority)
        {
            try
            {
                var editorsPriorityPairs = GetAllLocalEditorsFor(visualStudioVersion, extension);
                return
                    editorsPriorityPairs.Where(epp => !StringsEqual(epp.Guid, editorGuid))
                        .Select(epp => epp.Priority)
                        .Max() < editorPriority;
            }
            catch (InvalidOperationException)
            {
                // Max throws InvalidOperationException on an empty sequence. That happens when no
                // other editor lists the extension, so a lone registered editor counts as highest.
                return true;
            }
        }

        /// <summary>
        /// Scans every subkey of the LocalMachine Editors key and keeps those whose Extensions key
        /// gives a non-negative priority for the extension. Subkey names are kept as found, which
        /// is why comparisons against them are case-insensitive.
        /// </summary>
        private static IEnumerable<EditorPriorityPair> GetAllLocalEditorsFor(int visualStudioVersion, string extension)
        {
            var keyPath = string.Format(CultureInfo.InvariantCulture, @"Microsoft\VisualStudio\{0}.0\Editors",
                visualStudioVersion);

            var root = OpenKey(keyPath, false);

            // A missing Editors key gives an empty list, which the caller treats as highest
            // priority through the empty-Max path.
            if (root == null)
                return new EditorPriorityPair[0];

            List<EditorPriorityPair> result = new List<EditorPriorityPair>();

            using (root)
            {
                // The root key only supplies the subkey names; each priority read reopens its own
                // path through GetRegistryKeyValue.
                foreach (var subKeyName in root.GetSubKeyNames())
                {
                    var subKeyPath = keyPath + @"\" + subKeyName + @"\Extensions";
                    var priority = GetRegistryKeyValue(Registry.LocalMachine, subKeyPath, extension, -1);
                    if (priority >= 0)
                    {
                        result.Add(new EditorPriorityPair(subKeyName, priority));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the user choice for each installed version where the editor is registered but not
        /// already active. The rpx icon is updated afterwards even when no version needed a change.
        /// The Where filter is lazy, so each version's state is checked just before that version is
        /// written.
        /// </summary>
        public static void SetEditorActive(string editorGuid, string extension)
        {
            var vsVersions = InstalledVisualStudioVersions.Where(
                vsVersion =>
                    IsEditorLocallyRegistered(vsVersion, editorGuid, extension) &&
                    !IsEditorLocallyActive(vsVersion, extension, editorGuid));

            foreach (var vsVersion in vsVersions)
            {
                var keyPath = string.Format(VS_REG_KEY_TEMPLATE, vsVersion);


                var defaultEditorsKeyPath = keyPath + @"\Default Editors";

                // The CurrentUser path goes through OpenKey's prefixes, so an existing Wow6432Node
                // copy is written in preference to the plain SOFTWARE one.
                var rootKey = OpenKey(Registry.CurrentUser, defaultEditorsKeyPath, true);
                if (rootKey == null)
                {
                    // When Default Editors is missing, it is created under the version key. If the
                    // version key itself is absent in CurrentUser, nothing is created and the call
                    // throws, leaving any earlier versions already written.
                    var isvRootKey = OpenKey(Registry.CurrentUser, keyPath, true);
                    if (isvRootKey == null)
                        throw new ApplicationException(string.Format(
                            Resources.FailedToCreateOrOpenDefaultEditorsRegistryKey, vsVersion));

                    using (isvRootKey)
                    {
                        rootKey = isvRootKey.CreateSubKey("Default Editors");
                    }
                }
                using (rootKey)
                {
                    if (rootKey != null)
                    {
                        var extensionKey = rootKey.OpenSubKey(extension, true) ?? rootKey.CreateSubKey(extension);

                        if (extensionKey == null)
                            throw new ApplicationException(string.Format(
                                Resources.FailedToCreateOrOpenDefaultEditorsRegistryKey, vsVersion));
                        using (extensionKey)
                        {
                            // Type 1 is the value IsEditorLocallyActive treats as a user choice
                            // for version 10. Writing both values therefore makes the new Custom
                            // GUID count there as well as in later versions.
                            extensionKey.SetValue("Custom", editorGuid, RegistryValueKind.String);
                            extensionKey.SetValue("Type", 1, RegistryValueKind.DWord);
                        }
                    }
                    else
                        throw new ApplicationException(string.Format(
                            Resources.FailedToCreateOrOpenDefaultEditorsRegistryKey, vsVersion));
                }
            }

            SetFileIcon(editorGuid, extension);
        }

        /// <summary>
        /// Only rpx files get an icon change; the DDR GUID and any unrecognized GUID leave icons
        /// alone. The switch matches GUIDs case-sensitively, unlike StringsEqual, so callers must
        /// pass the constants' exact casing.
        /// </summary>
        private static void SetFileIcon(string editorGuid, string extension)
        {
            if (extension != RpxExt)
                return;

            string productKey;
            string installDirName;

            switch (editorGuid)
            {
                case ARN6_EDITOR_GUID:
                    productKey = AR6_PRODUCT_KEY;
                    installDirName = AR6_INSTALLDIR_NAME;
                    break;
                case ARN7_EDITOR_GUID:
                    productKey = AR7_PRODUCT_KEY;
                    installDirName = AR7_INSTALLDIR_NAME;
                    break;
                case ARN8_EDITOR_GUID:
                    productKey = AR8_PRODUCT_KEY;
                    installDirName = AR8_INSTALLDIR_NAME;
                    break;
                case ARN9_EDITOR_GUID:
                    productKey = AR9_PRODUCT_KEY;
                    installDirName = AR9_INSTALLDIR_NAME;
                    break;
                case ARN10_EDITOR_GUID:
                    productKey = AR10_PRODUCT_KEY;
                    installDirName = AR10_INSTALLDIR_NAME;
                    break;
                case ARN11_EDITOR_GUID:
                    productKey = AR11_PRODUCT_KEY;
                    installDirName = AR11_INSTALLDIR_NAME;
                    break;
                default:
                    return;
            }

            string installDirPath;

            // The install directory is read from LocalMachine through OpenKey. A missing product
            // key or an empty value skips the icon update entirely, including the cache refresh.
            using (var productRegKey = OpenKey(Registry.LocalMachine, productKey, false))
            {
                if (productRegKey == null)
                    return;

                installDirPath = productRegKey.GetValue(installDirName) as string;
                if (String.IsNullOrEmpty(installDirPath))
                    return;
            }

            //In AR6 we have InstallDir\Data
            if (editorGuid == ARN6_EDITOR_GUID && installDirPath.EndsWith(AR6_INSTALLDIR_SUFFIX))
                installDirPath = installDirPath.Substring(0, installDirPath.Length - AR6_INSTALLDIR_SUFFIX.Length);

            // E.g. an installDirPath of C:\Prod gives C:\Prod\Icons\FileRpx.ico. Whether that file
            // exists is not checked.
            var rpxIconPath = Path.Combine(installDirPath, IconsFileRpx);

            // Tries all four combinations of hive and key form. The default value is set only on
            // keys that already exist; none are created.
            var extensionsHives = new[] {Registry.LocalMachine, Registry.CurrentUser};
            string[] extensionDescriptorTemplates = {EXT_REG_KEY_TEMPLATE1, EXT_REG_KEY_TEMPLATE2};

            foreach (var extHive in extensionsHives)
            {
                foreach (var tpl in extensionDescriptorTemplates)
                {
                    var extRegPath = string.Format(tpl, extension);

                    using (var ext = extHive.OpenSubKey(extRegPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        if (ext != null)
                            ext.SetValue(null, rpxIconPath);
                    }
                }
            }

            // The refresh runs once, after all writes, and only when an install directory was
            // found.
            ShellUpdater.RefreshIconsCache();
        }

        /// <summary>
        /// E.g. a stored priority of 40 returns 40. A missing key or value makes the lookup return
        /// -1, and so this method returns null.
        /// </summary>
        private static int? GetExtensionEditorPriority(int vsVersion, string editorGuid, string extension)
        {
            var keyPath = string.Format(CultureInfo.InvariantCulture, VS_EDITOR_EXTENSION_REG_KEY_TEMPLATE, vsVersion,
                editorGuid);

            var priority = GetRegistryKeyValue(Registry.LocalMachine, keyPath, extension, -1);
            return priority >= 0
                ? priority
                : (int?) null;
        }

        /// <summary>
        /// Runs setup for each installed version one after another, in ascending order. Only
        /// processes that exited with a non-zero code are returned; they are not disposed, so the
        /// caller owns them.
        /// </summary>
        public static IList<Process> UpdateVisualStudios()
        {
            return
                InstalledVisualStudioVersions.Select(UpdateVisualStudio)
                    .Where(run => run != null)
                    .ToList();
        }

        private static Process UpdateVisualStudio(int vsVersion)
        {
            var exePath = GetVSExecutablePath(vsVersion);

            if (exePath == null)
                return null;

            // The method blocks until devenv exits, polling every 100 ms and pumping the UI
            // message queue with DoEvents. Other UI events, including re-entrant clicks, can run
            // while it waits.
            var devenv = new Process {StartInfo = {FileName = exePath, Arguments = "/setup"}};

            devenv.Start();
            while (!devenv.HasExited)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }

            if (devenv.ExitCode != 0)
                return devenv;

            devenv.Dispose();
            return null;
        }

        /// <summary>
        /// Used both for the startup version list and before each setup run, so a devenv.exe
        /// removed after startup is skipped at run time.
        /// </summary>
        private static string GetVSExecutablePath(int vsVersion)
        {
            var keyPath = string.Format(CultureInfo.InvariantCulture, VS_REG_KEY_TEMPLATE, vsVersion);

            var installDir = GetRegistryKeyValue(Registry.LocalMachine, keyPath, "InstallDir", (string) null);
            if (installDir == null)
                return null;

            var exePath = Path.Combine(installDir, "devenv.exe");

            if (!File.Exists(exePath))
                return null;

            return exePath;
        }


        private static RegistryKey OpenKey(string keyPath, bool write)
        {
            return OpenKey(Registry.LocalMachine, keyPath, write);
        }

        /// <summary>
        /// Returns the first of the two prefixed paths that opens under the given hive, or null if
        /// neither does. The caller owns the returned key and must dispose it.
        /// </summary>
        private static RegistryKey OpenKey(RegistryKey root, string keyPath, bool write)
        {
            var registryKeyPermissionCheck = write
                ? RegistryKeyPermissionCheck.ReadWriteSubTree
                : RegistryKeyPermissionCheck.ReadSubTree;

            string[] prefixes = {@"SOFTWARE\Wow6432Node\", @"SOFTWARE\"};
            foreach (var prefix in prefixes)
            {
                string fullPath = prefix + keyPath;
                var key = root.OpenSubKey(fullPath, registryKeyPermissionCheck);
                if (key != null)
                    return key;
            }

            return null;
        }

        /// <summary>
        /// The stored value must already be of type T, because the result is cast directly: a DWORD
        /// reads as int, a string value as string.
        /// </summary>
        private static T GetRegistryKeyValue<T>(RegistryKey root, string keyPath, string keyName, T defaultValue)
        {
            using (var key = OpenKey(root, keyPath, false))
            {
                if (key == null)
                    return defaultValue;

                return (T) key.GetValue(keyName, defaultValue);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "INTERNAL: always called with non-null collection.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "INTERNAL: always called with non-null collection.")]
        internal static void ForEach<T>(this IEnumerable<T> seq, Action<T> action)
        {
            // Calls action on each element in enumeration order; both arguments must be non-null.
            foreach (var elem in seq)
            {
                action(elem);
            }
        }

        internal static bool StringsEqual(string s1, string s2)
        {
            // Case is ignored because the GUID constants mix lower- and upper-case hex, and
            // registry subkey names come back in whatever case they were created.
            return string.Equals(s1, s2, StringComparison.InvariantCultureIgnoreCase);
        }
    }


    /// <summary>
    /// Pairs an editor subkey name with its priority for one extension, as built by
    /// GetAllLocalEditorsFor.
    /// </summary>
    internal class EditorPriorityPair
    {
        public readonly string Guid;
        public readonly int Priority;

        public EditorPriorityPair(string editorGuid, int priority)
        {
            Guid = editorGuid;
            Priority = priority;
        }
    }
}
