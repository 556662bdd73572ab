/*
 * Builds a mutex name from the assembly's GUID attribute and gives it to the launcher, whose
 * callback creates and runs the app with an ad-blocking manager.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Security.Permissions;
using AdBlocker;
using AdBlockerLibrary;
using AppWrapper;

namespace AdBlocker
{
  internal static class Program
  {
    [STAThread]
    [SecurityPermission(SecurityAction.Demand)]
    static void Main()
    {
      // See if a previous instance exists.
      object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
      // Without a GUID attribute the name falls back to an empty string.
      string mutexName = attributes.Length > 0 ? ((GuidAttribute)attributes[0]).Value : string.Empty;
      Launcher.Launch(mutexName, "Ad Blocker",
        () =>
        {
          _app = new App(new AdBlockingManager());
          _app.Run();
        });
      // The static reference is cleared once Launch returns.
      _app = null;
    }

    private static App _app;
  }
}
