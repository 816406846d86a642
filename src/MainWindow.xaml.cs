/*
 * Lists the folders that MainVM reads, and on a double-click or Enter/Space on a selected entry
 * shows that folder's file names in a dialog, with extensions removed and names containing
 * "Aktbil" rewritten by Dek. Choosing OK copies the shown text to the clipboard and then
 * summarises it in a toast.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

using static System.StringComparison;

namespace AlleF2Text;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
	public MainWindow()
	{
		InitializeComponent();

		DataContext = new MainVM();

		textBox.Focus();
	}

	static void ShowFileNames(in string name)
	{
		try
		{
			// The text before the last Delim is the folder name. A dot is treated as an extension
			// only if it comes after the last backslash, so a dot in a folder name cannot cut the
			// file name.
			var texts = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\senaste\Bunker #2\" + name[..name.LastIndexOf(MainVM.Delim)]).Select(x => { var pos = x.LastIndexOf('.'); var fileName = x[(x.LastIndexOf('\\') + 1) .. (pos > x.LastIndexOf('\\') ? pos : x.Length)]; return fileName.Contains("Aktbil", CurrentCultureIgnoreCase) ? Dek(in fileName) : fileName; });

			string msg; MessageBoxImage icon;

			if (!texts.Any()) { msg = "/* Dokument saknas... */"; icon = MessageBoxImage.Information; }
			else { msg = string.Join("\n\n", texts); icon = MessageBoxImage.Question; }

			// An empty folder's placeholder text is never copied, even when OK is chosen.
			if (MessageBox.Show(msg, "Kopiera till urklipp «Ctrl+C»", MessageBoxButton.OKCancel, icon) != MessageBoxResult.OK || icon == MessageBoxImage.Information) return;

			Clipboard.SetText(msg);

			PopToast(in msg);
		}
		catch (Exception ex) { MessageBox.Show("Felmeddelande:\n\n" + ex.Message, "Något är fel ...", MessageBoxButton.OK, MessageBoxImage.Warning); }
	}

	private static void PopToast(in string text)
	{
		// RemoveEmptyEntries drops the blank lines between names. Six names therefore give three
		// names plus ". . .".
		var toLines = text.Split('\n', StringSplitOptions.RemoveEmptyEntries);

		if (toLines.Length > 4)
		{
			toLines = toLines[..4];
			toLines[^1] = ". . .";
		}

		for (int i = 0; i < toLines.Length; i++)
		{
			// A line over 53 characters keeps 51 and gains "...", ending at 54 characters.
			if (toLines[i].Length > 53) toLines[i] = toLines[i][..51] + "...";
		}
		new ToastContentBuilder().SetToastScenario(ToastScenario.Default).AddText("Kopierat till urklipp:\n").AddText(string.Join('\n', toLines)).
			Show();
	}

	private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		if (sender is System.Windows.Controls.ListBox listbox)
		if (listbox.SelectedItem is string name) ShowFileNames(in name);
	}

	private void ListBox_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key is Key.Enter or Key.Space)
		if (sender is System.Windows.Controls.ListBox listbox)
		if (listbox.SelectedItem is string name) ShowFileNames(in name);
	}

	internal static string Dek(in string s)
	{
		// An optional leading group of three dash-joined digit pairs, plus any spaces after it,
		// stays in front of the new text. Without it, group 1 is empty.
		Match m = Regex.Match(s, @"^(\d\d-\d\d-\d\d\s*)?(.*)$");
		return m.Groups[1].Value + "Tagit del av " + m.Groups[2].Value + ", skrift till h-man.";
	}
}
