/*
 * At startup, shows the settings window modally; ShowDialog blocks until it is closed.
 */
using System.Windows;

namespace MinecraftLauncher
{
	public partial class App : Application
	{
		private void App_Startup(object sender, StartupEventArgs e)
		{
			SettingsWindow settingsWindow = new SettingsWindow();
			settingsWindow.ShowDialog();
		}
	}
}
