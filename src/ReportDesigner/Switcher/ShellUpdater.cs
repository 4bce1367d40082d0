/*
 * Tells the Windows shell through a direct Shell32 call that file associations changed, so it
 * reloads its cached icons.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportDesigner.Switcher
{
  internal static class ShellUpdater
  {
    private const int SHCNE_ASSOCCHANGED = 0x08000000;

    [DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = false)]
    private static extern int SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);

    /// <summary>
    /// Refreshes the icons cache.
    /// </summary>
    public static void RefreshIconsCache()
    {
      // Zero flags and null items mean the event carries no item data.
      SHChangeNotify(SHCNE_ASSOCCHANGED, 0, IntPtr.Zero, IntPtr.Zero);
    }
  }
}
