using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// One registry serves the whole run, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReportDesigner.Switcher.Tests
{
    /// <summary>
    /// The tests' own registry (see Tests.runsettings), with the stand-in installation for Visual
    /// Studio 10, 11 and 14, so that version 10, the lowest, decides which designer is active.
    /// </summary>
    internal static class TestRegistry
    {
        internal static readonly int[] VisualStudioVersions = {10, 11, 14};

        /// <summary>
        /// Empties the registry and writes the installation anew. Each test calls it before it
        /// touches Logic, which reads the installed versions once.
        /// </summary>
        internal static void Reset()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
                throw new InvalidOperationException("The tests run only with Tests.runsettings, on a registry of their own.");

            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE", false);
            Environment.SetEnvironmentVariable("DEVENV_SETUP_EXIT_CODE", null);
            Installation.Install(VisualStudioVersions);
        }

        internal static string InstallDir
        {
            get { return (string) GetValue(Registry.LocalMachine, Installation.VisualStudioKey(10), "InstallDir"); }
        }

        internal static void SetPriority(int version, string editorGuid, string extension, int priority)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(
                Installation.VisualStudioKey(version) + @"\Editors\" + editorGuid + @"\Extensions"))
                key.SetValue(extension, priority, RegistryValueKind.DWord);
        }

        internal static void SetUserChoice(int version, string extension, string editorGuid, int type)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Installation.VisualStudioKey(version) + @"\Default Editors\" + extension))
            {
                key.SetValue("Custom", editorGuid);
                key.SetValue("Type", type, RegistryValueKind.DWord);
            }
        }

        internal static object GetUserChoice(int version, string extension, string name)
        {
            return GetValue(Registry.CurrentUser, Installation.VisualStudioKey(version) + @"\Default Editors\" + extension, name);
        }

        /// <summary>
        /// The value, or null when the key or the value is missing.
        /// </summary>
        internal static object GetValue(RegistryKey hive, string keyPath, string name)
        {
            using (var key = hive.OpenSubKey(keyPath))
                return key == null ? null : key.GetValue(name);
        }

        /// <summary>
        /// Runs the action and closes each message box it opens; returns "caption: text" for each.
        /// The text is read from Mono's own message box form.
        /// </summary>
        internal static List<string> CloseMessageBoxes(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer {Interval = 50})
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(form => !(form is MainForm)).ToList())
                    {
                        var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(box.Text + ": " + (text == null ? null : text.GetValue(box)));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
