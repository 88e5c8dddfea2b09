/*
 * Each test gets a fresh temporary folder as XDG_CONFIG_HOME, which .NET on Unix uses for the
 * application-data folder, so Load and Save touch only that folder; Dispose deletes it afterward.
 */
using System;
using System.IO;
using Xunit;

namespace MinecraftLauncher
{
	public class LauncherSettingsTests : IDisposable
	{
		public LauncherSettingsTests()
		{
			this.configFolder = Directory.CreateTempSubdirectory().FullName;
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.configFolder);
		}

		[Fact]
		public void SavedSettingsComeBackFromLoad()
		{
			LauncherSettings settings = LauncherSettings.Load();
			settings.AllocatedMemoryMB = 4608;
			settings.InstallationPath = "/games/launcher";
			settings.Save();

			// Save must write under the redirected folder.
			Assert.True(File.Exists(Path.Combine(this.configFolder, "MinecraftLauncher", "settings.json")));
			LauncherSettings loaded = LauncherSettings.Load();
			Assert.Equal(4608, loaded.AllocatedMemoryMB);
			Assert.Equal("/games/launcher", loaded.InstallationPath);
		}

		[Fact]
		public void LoadWithoutFileGivesDefaults()
		{
			LauncherSettings settings = LauncherSettings.Load();

			Assert.Equal(2048, settings.AllocatedMemoryMB);
			// The default path is computed from the same redirected application-data folder.
			Assert.Equal(Path.Combine(this.configFolder, ".minecraft"), settings.InstallationPath);
		}

		public void Dispose()
		{
			Directory.Delete(this.configFolder, true);
		}

		private string configFolder;
	}
}
