/*
 * The finder as the popup host joins it: a FormContainer around the SonicFileFinderControl and its
 * SearchableDataGridView, shown modally on a list of ProjectItemData made here. Keys go through
 * the controls' ProcessCmdKey chain as a key press in the search box does; then the sort and
 * filter rules the finder rests on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Branovex.SonicFileFinder;
using Branovex.SonicFileFinder.GUI;
using Branovex.SonicFileFinder.GUI.Dialogs;
using Branovex.SonicFileFinder.GUI.UserControls;
using Xunit;

/// <summary>
/// Each test builds its own form from Items and Defaults, and Show runs the test's steps inside
/// that form's modal message loop.
/// </summary>
public class FinderTests
{
    /// <summary>
    /// The third segment of each path is its project name: "/src/App/MainForm.cs" splits into "",
    /// "src", "App", ..., so index 2 gives "App".
    /// </summary>
    static readonly string[] Paths = { "/src/App/MainForm.cs", "/src/App/MainForm.Designer.cs", "/src/App/GUI/SettingsForm.cs",
        "/src/App/GUI/HelpRequestBox.cs", "/src/Lib/MainWindow.xaml", "/src/Lib/ProjectHelper.cs" };

    static ProjectItemDataList Items()
    {
        var list = new ProjectItemDataList();
        foreach (var path in Paths)
            list.Add(new ProjectItemData(path.Split('/')[2], path, false) { ShortenedFilePath = path });
        return list;
    }

    /// <summary>
    /// A new GUID file name means no file exists yet, so LoadConfiguration returns defaults; the
    /// round-trip test reads a font size of 8.25 from such a fresh file.
    /// </summary>
    static SonicFileFinderConfiguration Defaults() =>
        new ConfigurationManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config")).LoadConfiguration();

    static FormContainer Popup(SonicFileFinderConfiguration configuration)
    {
        var form = new FormContainer { ProjectItems = Items(), Configuration = configuration };
        // Sets the title with the item count, for example "SonicFileFinder (6 files found)",
        // before the form is shown.
        form.InitializeTitle();
        return form;
    }

    /// <summary>
    /// Shows the form modally and runs the steps inside its message loop; answers whether the steps
    /// closed it, else closes it.
    /// </summary>
    static bool Show(Form form, Action steps)
    {
        Exception error = null;
        var closedBySteps = false;
        FormClosingEventHandler closing = (s, e) => closedBySteps = true;
        EventHandler idle = null;
        // Idle fires again and again, so the handler removes itself first and the steps run only
        // once.
        idle = (s, e) =>
        {
            Application.Idle -= idle;
            // The closing handler is attached only while the steps run, so the form.Close that
            // follows them is not counted as closed by the steps.
            form.FormClosing += closing;
            try { steps(); } catch (Exception x) { error = x; }
            form.FormClosing -= closing;
            // Closes the form when the steps did not, so ShowDialog returns.
            if (!closedBySteps) form.Close();
        };
        Application.Idle += idle;
        form.ShowDialog();
        // Rethrows the failure from the steps after the modal loop has ended, keeping its original
        // stack trace.
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        return closedBySteps;
    }

    static void Pump(Func<bool> done)
    {
        // Polls every 10 ms for up to 5 seconds while pumping messages; the final assert fails the
        // test if the condition never came true.
        for (var watch = Stopwatch.StartNew(); !done() && watch.ElapsedMilliseconds < 5000; Thread.Sleep(10))
            Application.DoEvents();
        Assert.True(done());
    }

    /// <summary>
    /// Searches all descendants by Name; Single throws unless exactly one control matches.
    /// </summary>
    static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    static void Type(Form form, string include, string exclude = "")
    {
        var filtered = false;
        // The handler is attached before either box changes, so a FilterChanged from either change
        // ends the wait.
        EventHandler<FilterChangedEventArgs> handler = (s, e) => filtered = true;
        Find<SonicFileFinderControl>(form, "c_SonicFileFinder").FilterChanged += handler;
        Find<TextBox>(form, "c_txtExcludedInput").Text = exclude;
        Find<TextBox>(form, "c_txtSearchInput").Text = include;
        Pump(() => filtered);
        Find<SonicFileFinderControl>(form, "c_SonicFileFinder").FilterChanged -= handler;
    }

    static void Key(Form form, Keys keys)
    {
        var box = Find<TextBox>(form, "c_txtSearchInput");
        // The message carries only the key code, with the modifiers masked off; the full value,
        // modifiers included, goes to ProcessCmdKey as its second argument.
        var message = Message.Create(box.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
        // ProcessCmdKey is called by reflection on the search box, so the key travels up the
        // parent controls as a real key press would.
        typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { message, keys });
    }

    static DataGridView Grid(Form form, string name = "c_grdProjectItemData") => Find<DataGridView>(form, name);

    static string[] Listed(Form form, int column = 0) =>
        Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].FormattedValue.ToString()).ToArray();

    /// <summary>
    /// The listed names are sorted ordinally before comparing, because the grid ranks them by
    /// match; ordinally "MainForm.Designer.cs" comes before "MainForm.cs", since 'D' sorts before
    /// 'c'.
    /// </summary>
    [Theory]
    [InlineData("main form", "", "MainForm.Designer.cs MainForm.cs")]          // several terms AND-ed
    [InlineData("*Form.cs", "", "MainForm.cs SettingsForm.cs")]                 // wildcards
    [InlineData("?ain*", "", "MainForm.Designer.cs MainForm.cs MainWindow.xaml")]
    [InlineData("HRB", "", "HelpRequestBox.cs")]                                // initials
    [InlineData("\\gui", "", "HelpRequestBox.cs SettingsForm.cs")]              // a \path term
    [InlineData("main", "designer", "MainForm.cs MainWindow.xaml")]            // the exclude box
    public void TypingNarrowsTheListAndTheTitleCount(string include, string exclude, string expected)
    {
        var form = Popup(Defaults());
        Assert.Equal("SonicFileFinder (6 files found)", form.Text);
        Show(form, () =>
        {
            Type(form, include, exclude);
            Assert.Equal(expected.Split(' '), Listed(form).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal($"SonicFileFinder ({Listed(form).Length} files found)", form.Text);
        });
    }

    /// <summary>
    /// Column 2 shows the match percentage, and the rows are ordered by it from high to low.
    /// </summary>
    [Fact]
    public void MatchPercentageRanksTheListByDefault()
    {
        var form = Popup(Defaults());
        Show(form, () =>
        {
            Type(form, "main");
            Assert.Equal(new[] { "MainForm.cs", "MainWindow.xaml", "MainForm.Designer.cs" }, Listed(form));
            Assert.Equal(new[] { "36%", "26%", "20%" }, Listed(form, 2));
        });
    }

    [Fact]
    public void ColumnClicksAndCtrlDigitsSortWithThePriorityBar()
    {
        var configuration = Defaults();
        var form = Popup(configuration);
        Show(form, () =>
        {
            var bar = Find<SortingDisplay>(form, "c_sortingDisplay");
            // The texts of the bar's labels, in the bar's order.
            Func<string[]> priorities = () => bar.Controls.Find("c_label", true).Select(l => l.Text).ToArray();
            Assert.Equal(new[] { "Match", "Filename" }, priorities());

            // Ctrl+1 sorts by file name, descending, and moves Filename to the front of the bar.
            Key(form, Keys.Control | Keys.D1);
            Assert.Equal(Paths.Select(Path.GetFileName).OrderByDescending(n => n, StringComparer.CurrentCulture), Listed(form));
            Assert.Equal(new[] { "Filename", "Match" }, priorities());

            // Column 1 with row index -1 is a click on that column's header, which puts Project
            // first: App rows, then Lib rows, each still by file name descending.
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid(form), new object[] { new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Assert.Equal(new[] { "SettingsForm.cs", "MainForm.Designer.cs", "MainForm.cs", "HelpRequestBox.cs", "ProjectHelper.cs", "MainWindow.xaml" }, Listed(form));
            Assert.Equal(new[] { "Project", "Filename", "Match" }, priorities());
            // The configuration keeps the resulting sort: "ProjectName ASC, FileName DESC,
            // SearchRelevance DESC".
            Assert.Equal("ProjectName ASC, FileName DESC, SearchRelevance DESC", configuration.CurrentSorting);
        });
    }

    [Fact]
    public void EnterLaunchesClosesAndKeepsTheSearchInTheHistory()
    {
        var configuration = Defaults();
        var form = Popup(configuration);
        foreach (var search in new[] { "main", "help", "form" })
        {
            // Enter closes the popup without disposing it, so the same form is shown again for
            // each of the three searches.
            Assert.True(Show(form, () => { Type(form, search); Key(form, Keys.Enter); }));
            Assert.False(form.IsDisposed);
        }
        Assert.Equal(3, configuration.SearchHistory.Count);

        Show(form, () =>
        {
            Key(form, Keys.Control | Keys.Shift | Keys.Down);     // opens the history, newest first
            Assert.Equal(new[] { "form", "help", "main" }, Grid(form, "c_grdHistoryEntries").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            // After text that is not in the history, Ctrl+Shift+Down picks the newest entry.
            Type(form, "x");
            Key(form, Keys.Control | Keys.Shift | Keys.Down);     // chooses the newest again
            Assert.Equal("form", Find<TextBox>(form, "c_txtSearchInput").Text);
            Type(form, "help");
            Key(form, Keys.Control | Keys.Shift | Keys.Down);     // the entry below the one typed
            Assert.Equal("main", Find<TextBox>(form, "c_txtSearchInput").Text);
        });
        // AddEntry on a SearchHistory with no bound list must not throw.
        new SearchHistory().AddEntry("main", "");               // before a list is bound
    }

    [Fact]
    public void CtrlCCopiesTheSelectedPaths()
    {
        var form = Popup(Defaults());
        Show(form, () =>
        {
            Type(form, "main");
            Grid(form).SelectAll();
            Key(form, Keys.Control | Keys.C);
            // Copies the full path of each selected row; sorted ordinally,
            // "/src/App/MainForm.Designer.cs" comes before "/src/App/MainForm.cs".
            Assert.Equal(new[] { Paths[1], Paths[0], Paths[4] }, Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).OrderBy(p => p, StringComparer.Ordinal));
        });
    }

    [Fact]
    public void PathColumnShowsEachPathBelowTheCommonFolder()
    {
        var form = Popup(Defaults());
        Show(form, () =>
        {
            Assert.Equal("Path (relative to: /src/)", Grid(form).Columns[3].HeaderText);
            Assert.Equal(Paths.Select(p => p.Substring("/src/".Length)).OrderBy(p => p, StringComparer.Ordinal), Listed(form, 3).OrderBy(p => p, StringComparer.Ordinal));
        });

        // sibling folders whose names share a prefix: the common folder is their parent
        var siblings = new FormContainer { ProjectItems = new ProjectItemDataList { new ProjectItemData("App", "/src/App/A.cs", false), new ProjectItemData("AppTests", "/src/AppTests/B.cs", false) }, Configuration = Defaults() };
        Show(siblings, () => Assert.Equal(new[] { "Path (relative to: /src/)", "App/A.cs", "AppTests/B.cs" }, new[] { Grid(siblings).Columns[3].HeaderText }.Concat(Listed(siblings, 3).OrderBy(p => p, StringComparer.Ordinal))));
    }

    [Fact]
    public void FontSizeKeysGrowAndShrinkDownToTheDefault()
    {
        var configuration = Defaults();
        var form = Popup(configuration);
        Show(form, () =>
        {
            var finder = Find<SonicFileFinderControl>(form, "c_SonicFileFinder");
            // One step up takes the default 8.25 to 8.5 and stores it in the configuration; two
            // steps down stop at 8.25 and go no lower.
            Key(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.Up);
            Assert.Equal(8.5f, finder.Font.Size);
            Assert.Equal(8.5f, configuration.FontSize);
            Key(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.Down);
            Key(form, Keys.Control | Keys.Alt | Keys.Shift | Keys.Down);
            Assert.Equal(8.25f, finder.Font.Size);
        });
    }

    [Fact]
    public void ConfigurationDialogOptionsApplyToTheFinder()
    {
        var configuration = Defaults();
        var form = Popup(configuration);
        var dialog = new AddInConfigurationDialog();
        dialog.SetConfiguration(configuration);
        Show(dialog, () =>
        {
            foreach (var option in new[] { "c_chkHideMatchColumn", "c_chkHidePathColumn", "c_chkHideCommandLine", "c_chkHideToolBarInToolWindow" })
                Find<CheckBox>(dialog, option).Checked = true;
            Find<Button>(dialog, "c_btnOK").PerformClick();
        });
        // The dialog's OK has already closed it, and its result is applied to the finder.
        form.Configuration = dialog.CurrentConfiguration;
        Show(form, () =>
        {
            // Of the four columns, match and path are hidden.
            Assert.Equal(new[] { true, true, false, false }, Grid(form).Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
            Assert.True(Find<Panel>(form, "c_pnlCommands").Visible);
            Assert.True(Find<Button>(form, "c_btnExplore").Visible);
            // Hiding the command line hides only its button; the Explore button stays visible.
            Assert.False(Find<Button>(form, "c_btnCommandLine").Visible);
            // In tool-window mode the hide-toolbar option takes effect and hides the command
            // panel.
            configuration.DisplayMode = SonicFileFinderConfigurationTypes.DisplayMode.ToolWindow;
            form.Configuration = configuration;
            Assert.False(Find<Panel>(form, "c_pnlCommands").Visible);
        });
    }

    [Fact]
    public void PopupClosesOnEscapeAndReopensWhereItWasLeft()
    {
        var configuration = Defaults();
        var form = Popup(configuration);
        // Escape closes the popup without disposing it and stores its bounds in the configuration.
        Assert.True(Show(form, () => { form.Bounds = new Rectangle(30, 40, 700, 400); Key(form, Keys.Escape); }));
        Assert.False(form.IsDisposed);
        Assert.Equal(new Size(700, 400), configuration.MainDialogSettings.Size);

        var reopened = Popup(configuration);
        // A new popup built from the same configuration opens at the stored bounds.
        Show(reopened, () => Assert.Equal(new Rectangle(30, 40, 700, 400), reopened.Bounds));
    }

    [Fact]
    public void ConfigurationFileRoundTrip()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        var configuration = new ConfigurationManager(file).LoadConfiguration();
        Assert.Equal(8.25f, configuration.FontSize);
        configuration.HidePathColumn = true;
        configuration.CommandLineType = Branovex.Library.IO.CommandLineType.PowerShell;
        configuration.SearchHistory = new SearchHistoryEntryList { new SearchHistoryEntry("main", "designer", 0) };
        configuration.MainDialogSettings = new DialogDisplaySettings { Size = new Size(640, 480) };
        // The location is stored with a screen and read back through the same screen.
        configuration.MainDialogSettings.SetLocation(new Point(10, 20), Screen.PrimaryScreen);
        new ConfigurationManager(file) { CurrentConfiguration = configuration }.SaveConfiguration();

        var loaded = new ConfigurationManager(file).LoadConfiguration();
        Assert.True(loaded.HidePathColumn);
        Assert.Equal(Branovex.Library.IO.CommandLineType.PowerShell, loaded.CommandLineType);
        Assert.Equal("main designer", string.Join(" ", loaded.SearchHistory.Select(h => h.IncludedTerms + " " + h.ExcludedTerms)));
        Assert.Equal(new Size(640, 480), loaded.MainDialogSettings.Size);
        Assert.Equal(new Point(10, 20), loaded.MainDialogSettings.GetLocation(Screen.PrimaryScreen));
    }

    [Fact]
    public void SortComparerDecidesByEachKeyInTurn()
    {
        var properties = TypeDescriptor.GetProperties(typeof(ProjectItemData));
        var items = Items().ToList();
        // The test expects the two items set to 50 to come first. Their tie is broken by FileName
        // descending, which puts MainForm.cs before HelpRequestBox.cs, and SettingsForm.cs then
        // leads the remaining items.
        items[0].SearchRelevance = items[3].SearchRelevance = 50;
        items[3].ShortenedFilePath = null;
        items.Sort(new SortComparer<ProjectItemData>(new ListSortDescriptionCollection(new[] {
            new ListSortDescription(properties["SearchRelevance"], ListSortDirection.Ascending),
            new ListSortDescription(properties["FileName"], ListSortDirection.Descending) })));
        Assert.Equal(new[] { "MainForm.cs", "HelpRequestBox.cs", "SettingsForm.cs" }, items.Take(3).Select(i => i.FileName));

        // The comparison must still give an order by ShortenedFilePath after items[3]'s path was
        // set to null.
        Assert.True(new SortComparer<ProjectItemData>(properties["ShortenedFilePath"], ListSortDirection.Ascending).Compare(items[1], items[0]) < 0);
        // With no property to sort by, every pair compares as equal.
        Assert.Equal(0, new SortComparer<ProjectItemData>(null, ListSortDirection.Ascending).Compare(items[0], items[1]));
    }

    [Fact]
    public void FilterSplitsIncludedFromExcludedTermsAtNot()
    {
        var list = Items();
        IBindingListView view = list;
        // The filter value holds the included terms, then "$$NOT$$", then the excluded terms.
        view.Filter = "ShortenedFilePath='form$$NOT$$designer'";
        Assert.Equal(new[] { "MainForm.cs", "SettingsForm.cs" }, list.Select(i => i.FileName));
        view.RemoveFilter();
        // Removing the filter brings back all six items, each with a relevance of 100.
        Assert.Equal(6, list.Count(i => i.SearchRelevance == 100));
        // An empty include part keeps every item that does not match the exclude part.
        view.Filter = "ShortenedFilePath='$$NOT$$form'";
        Assert.Equal(new[] { "HelpRequestBox.cs", "MainWindow.xaml", "ProjectHelper.cs" }, list.Select(i => i.FileName));
        view.RemoveFilter();
        list.Add(new ProjectItemData("Lib", "/src/Lib/c++.h", false) { ShortenedFilePath = "Lib/c++.h" });
        // Plus signs in a term still match only the one file that contains them.
        view.Filter = "ShortenedFilePath='c++$$NOT$$'";
        Assert.Equal("c++.h", Assert.Single(list).FileName);
    }

    [Fact]
    public void SortAndFilterComeOffInEitherOrder()
    {
        var list = Items();
        IBindingListView view = list;
        var byName = new ListSortDescriptionCollection(new[] { new ListSortDescription(TypeDescriptor.GetProperties(typeof(ProjectItemData))["FileName"], ListSortDirection.Descending) });
        var names = Paths.Select(Path.GetFileName).ToArray();

        // A filter removed after a sort leaves the sort in place, and removing the sort then
        // restores insertion order.
        view.ApplySort(byName);
        view.Filter = "ShortenedFilePath='main$$NOT$$'";
        view.RemoveFilter();
        Assert.Equal(names.OrderByDescending(n => n, StringComparer.CurrentCulture), list.Select(i => i.FileName));
        view.RemoveSort();
        Assert.Equal(names, list.Select(i => i.FileName));

        // A sort removed after a filter leaves the filtered items in insertion order, and removing
        // the filter brings back all six.
        view.Filter = "ShortenedFilePath='main$$NOT$$'";
        view.ApplySort(byName);
        view.RemoveSort();
        Assert.Equal(new[] { "MainForm.cs", "MainForm.Designer.cs", "MainWindow.xaml" }, list.Select(i => i.FileName));
        view.RemoveFilter();
        Assert.Equal(names, list.Select(i => i.FileName));
    }
}
