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
			this.MemorySlider.Value = (double)this.settings.AllocatedMemoryMB;
			this.UpdateMemoryText(this.settings.AllocatedMemoryMB);
			this.PathTextBox.Text = this.settings.InstallationPath;
		}

		private void MemorySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			int num = (int)e.NewValue;
			this.UpdateMemoryText(num);
		}

		private void UpdateMemoryText(int mb)
		{
			bool flag = this.MemoryValueText == null;
			if (!flag)
			{
				double num = mb / 1024.0;
				this.MemoryValueText.Text = string.Format("{0} MB ({1} GB)", mb, num);
			}
		}

		private void BrowseButton_Click(object sender, RoutedEventArgs e)
		{
			OpenFolderDialog openFolderDialog = new OpenFolderDialog();
			openFolderDialog.Title = "Выберите папку для установки Minecraft";
			openFolderDialog.Multiselect = false;
			bool flag = !string.IsNullOrEmpty(this.PathTextBox.Text) && Directory.Exists(this.PathTextBox.Text);
			if (flag)
			{
				openFolderDialog.InitialDirectory = this.PathTextBox.Text;
			}
			bool? flag2 = openFolderDialog.ShowDialog();
			bool flag3 = flag2.GetValueOrDefault();
			if (flag3)
			{
				this.PathTextBox.Text = openFolderDialog.FolderName;
			}
		}

		private void SaveButton_Click(object sender, RoutedEventArgs e)
		{
			this.settings.AllocatedMemoryMB = (int)this.MemorySlider.Value;
			string text = this.PathTextBox.Text.Trim();
			bool flag = string.IsNullOrWhiteSpace(text);
			if (flag)
			{
				MessageBox.Show("Путь не может быть пустым!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
				string folderPath2 = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
				bool flag2 = text.Equals(folderPath, StringComparison.OrdinalIgnoreCase) || text.Equals(folderPath2, StringComparison.OrdinalIgnoreCase) || text.StartsWith(folderPath + "\\", StringComparison.OrdinalIgnoreCase) || text.StartsWith(folderPath2 + "\\", StringComparison.OrdinalIgnoreCase);
				if (flag2)
				{
					MessageBox.Show("Нельзя установить Minecraft в системную папку Windows!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				else
				{
					bool flag3 = !text.Equals(this.settings.InstallationPath, StringComparison.OrdinalIgnoreCase);
					this.settings.InstallationPath = text;
					this.settings.Save();
					if (flag3)
					{
						MessageBoxResult messageBoxResult = MessageBox.Show("Путь установки изменён. Для применения изменений лаунчер будет перезапущен.\n\n⚠ Старые файлы останутся в прежней папке. При следующем запуске игры файлы будут скачаны в новую папку.\n\nПерезапустить лаунчер сейчас?", "Требуется перезапуск", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
						base.DialogResult = new bool?(true);
						bool flag4 = messageBoxResult == MessageBoxResult.Yes;
						if (flag4)
						{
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
