using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace AlleF2Text;

using static System.StringComparison;

/// <summary>
/// An instance of MainVM is the DataContext for our main window.
/// </summary>
internal class MainVM : INotifyPropertyChanged
{
    readonly List<string> names;

    /// <summary>
    /// Separates a folder name from its file count; ShowFileNames cuts at the last occurrence, so a
    /// folder name that itself contains this text still resolves.
    /// </summary>
    public const string Delim = " × ";

    public MainVM()
    {
        // Each entry reads "folder × n", where n counts only files directly inside the folder. Any
        // failure ends the process with the exception's HResult.
        try { names = Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\senaste\Bunker #2").Select(x => $"{x[(x.LastIndexOf('\\') + 1)..]}{Delim}{Directory.GetFiles(x).Length}").ToList(); }
        catch (Exception ex) { MessageBox.Show("Felmeddelande:\n\n" + ex.Message, "Programmet avbryts !!", MessageBoxButton.OK, MessageBoxImage.Error); Environment.Exit(ex.HResult); }
    }

    public List<string> FilteredNames
    {
        get
        {
            // An empty filter matches every entry. Info is refreshed here as a side effect, since
            // the Filter setter raises a notification only for FilteredNames.
            var res = names.Where(name => name.Contains(filter, CurrentCultureIgnoreCase)).ToList();
            int count = res.Count;
            // Counts below 10 get two extra spaces so the text keeps a similar width, e.g. "   7
            // av 40" against " 12 av 40".
            Info = $" {(count > 9 ? $"{count}" : $"  {count}")} av {names.Count}";
            return res;
        }
    }

    string filter = string.Empty;

    public string Filter { get => filter; set { filter = value; NotifyPropertyChanged(nameof(FilteredNames)); } }

    string info = string.Empty;

    public string Info { get => info; set { info = value; NotifyPropertyChanged(nameof(Info)); } }

    public event PropertyChangedEventHandler? PropertyChanged;

    private void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new(propertyName));
}
