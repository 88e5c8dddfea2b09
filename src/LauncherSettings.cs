/*
 * Stores launcher settings as JSON in a MinecraftLauncher folder under application data; Load
 * falls back to defaults (2048 MB, .minecraft under application data) when no file exists.
 */
using System;
using System.IO;
using System.Text.Json;

namespace MinecraftLauncher
{
	public class LauncherSettings
	{
		public int AllocatedMemoryMB { get; set; } = 2048;

		public string InstallationPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".minecraft");

		public static LauncherSettings Load()
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MinecraftLauncher", "settings.json");
			if (!File.Exists(path))
			{
				return new LauncherSettings();
			}
			// Properties absent from the file keep their initializer defaults.
			return JsonSerializer.Deserialize<LauncherSettings>(File.ReadAllText(path));
		}

		public void Save()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MinecraftLauncher");
			// Ensures the folder exists so the write succeeds on first save.
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "settings.json"), JsonSerializer.Serialize(this));
		}
	}
}
