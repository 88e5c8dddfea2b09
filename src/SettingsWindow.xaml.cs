/*
 * Lets the user edit two launcher settings, allocated memory and installation folder, which the
 * constructor loads into the shared settings field and Save writes back. Moving the slider
 * refreshes the memory label, and Browse fills the path box from a folder picker. Save rejects a
 * blank path and any path inside the Windows or system folder. When the path has changed, it
 * offers to restart the launcher. Cancel closes with a false dialog result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace MinecraftLauncher
{
	public partial class SettingsWindow : Window
	{
		public SettingsWindow()
		{
			this.InitializeComponent();
			this.settings = LauncherSettings.Load();
			this.MemorySlider.Value = this.settings.AllocatedMemoryMB;
			// Called directly so the label is filled even if setting the slider value raised no
			// change event.
			this.UpdateMemoryText(this.settings.AllocatedMemoryMB);
			this.PathTextBox.Text = this.settings.InstallationPath;
		}

		private void MemorySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			this.UpdateMemoryText((int)e.NewValue);
		}

		private void UpdateMemoryText(int mb)
		{
			// The label may not exist yet when the slider raises its event, so the update is
			// skipped until it does.
			if (this.MemoryValueText != null)
			{
				// Example: 1536 MB gives 1.5, shown as "1536 MB (1.5 GB)".
				double gigabytes = mb / 1024.0;
				this.MemoryValueText.Text = string.Format("{0} MB ({1} GB)", mb, gigabytes);
			}
		}

		private void BrowseButton_Click(object sender, RoutedEventArgs e)
		{
			OpenFolderDialog openFolderDialog = new OpenFolderDialog();
			openFolderDialog.Title = "Выберите папку для установки Minecraft";
			openFolderDialog.Multiselect = false;
			// A folder that no longer exists is not offered as the picker's starting point.
			if (!string.IsNullOrEmpty(this.PathTextBox.Text) && Directory.Exists(this.PathTextBox.Text))
			{
				openFolderDialog.InitialDirectory = this.PathTextBox.Text;
			}
			if (openFolderDialog.ShowDialog() == true)
			{
				this.PathTextBox.Text = openFolderDialog.FolderName;
			}
		}

		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			this.settings.AllocatedMemoryMB = (int)this.MemorySlider.Value;
			string path = this.PathTextBox.Text.Trim();
			if (string.IsNullOrWhiteSpace(path))
			{
				MessageBox.Show("Путь не может быть пустым!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
				string windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
				// The added backslash blocks subfolders but not similarly named siblings: with
				// C:\Windows, "C:\Windows\Temp" is rejected but "C:\WindowsOld" passes.
				if (path.Equals(systemFolder, StringComparison.OrdinalIgnoreCase) || path.Equals(windowsFolder, StringComparison.OrdinalIgnoreCase) || path.StartsWith(systemFolder + "\\", StringComparison.OrdinalIgnoreCase) || path.StartsWith(windowsFolder + "\\", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show("Нельзя установить Minecraft в системную папку Windows!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				else
				{
					// Compared after trimming and ignoring case, so "D:\Games" and "d:\games "
					// count as unchanged.
					bool pathChanged = !path.Equals(this.settings.InstallationPath, StringComparison.OrdinalIgnoreCase);
					this.settings.InstallationPath = path;
					this.settings.Save();
					if (pathChanged)
					{
						MessageBoxResult messageBoxResult = MessageBox.Show("Путь установки изменён. Для применения изменений лаунчер будет перезапущен.\n\n⚠ Старые файлы останутся в прежней папке. При следующем запуске игры файлы будут скачаны в новую папку.\n\nПерезапустить лаунчер сейчас?", "Требуется перезапуск", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
						base.DialogResult = new bool?(true);
						if (messageBoxResult == MessageBoxResult.Yes)
						{
							// Environment.ProcessPath can be null, so the executing assembly's
							// location is the fallback.
							Process.Start(Environment.ProcessPath ?? System.Reflection.Assembly.GetExecutingAssembly().Location);
							Application.Current.Shutdown();
						}
						base.Close();
					}
					else
					{
						base.DialogResult = new bool?(true);
						base.Close();
					}
				}
			}
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = new bool?(false);
			base.Close();
		}

		private LauncherSettings settings;
	}
}
