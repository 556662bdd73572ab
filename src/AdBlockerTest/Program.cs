/*
 * Reads the assembly's Guid attribute as an app id and passes Launcher a delegate that builds and
 * runs App with the stub manager.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using AppWrapper;

using AdBlockerLibrary;

namespace AdBlocker
{
	internal static class Program
	{
		static App _app;

		[STAThread]
		static void Main()
		{
			var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
			// With no Guid attribute, the id is empty.
			var appId = attributes.Length != 0 ? ((GuidAttribute)attributes[0]).Value : string.Empty;
			Launcher.Launch(appId, "Ad Blocker Test", () =>
			{
				_app = new App(new AdBlockingManagerStub());
				_app.Run();
			});
			_app = null;
		}

	}
}
