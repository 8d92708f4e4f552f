/*
 * Drives the WinForms main form and its helper controls by reflecting on their private members,
 * against a new SQLite database that TestFiles makes per test. Work that the form hands to another
 * thread is awaited by pumping the message loop in WaitFor until the status label or the grid
 * reaches the expected state. Modal boxes are closed by a timer in BoxShown, so the test thread is
 * never stuck on one. Results are checked on screen and also through the DAL classes, which read
 * the same process-wide database path, so ShowMainForm creates that database before the form is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MitaVik.Models;
using MitaVik.SQLiteData;
using MitaVik.WinFormUI;
using MitaVik.WinFormUI.LibsWithCodes;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Expected texts come from the UI assembly's own resources, so they use the same format
    /// strings and culture as the form.
    /// </summary>
    private static readonly ResourceManager Texts = new ResourceManager("MitaVik.WinFormUI.Properties.Resources", typeof(frmMain).Assembly);

    private static T Field<T>(object owner, string name)
    {
        // GetField returns null for a wrong name, and the chained call then throws. A field of
        // another type throws InvalidCastException, so a renamed or retyped field fails the test.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Handles the form's messages until the condition holds, for work that comes back from
    /// another thread.
    /// </summary>
    private static void WaitFor(Func<bool> condition)
    {
        // This allows at most 500 rounds of 20 ms, about ten seconds of sleeping. The condition is
        // checked before each round, so one that is already true returns at once.
        for (int i = 0; i < 500 && !condition(); i++)
        {
            // DoEvents runs queued messages, including Invoke calls sent from the worker thread.
            // Without it they would never run, because this thread owns the form's message loop.
            Application.DoEvents();
            Thread.Sleep(20);
        }
        // The condition is checked again, so a timeout fails the test instead of returning
        // quietly.
        Assert.True(condition());
    }

    /// <summary>
    /// The main form shown on a new database, as the program starts it.
    /// </summary>
    private static frmMain ShowMainForm()
    {
        // The database is made first, so the form and the DAL calls in each test see new, empty
        // data rather than rows left by an earlier test.
        TestFiles.NewDatabase();
        // The readme is there already, so the first-run box does not wait for a click.
        string readme = Path.Combine(Application.StartupPath, "Readme.txt");
        // Clearing the attributes lets WriteAllText overwrite a readme that an earlier run left
        // read-only.
        if (File.Exists(readme)) File.SetAttributes(readme, FileAttributes.Normal);
        File.WriteAllText(readme, Texts.GetString("Readme"), Encoding.UTF8);
        frmMain form = new frmMain();
        // Show creates the window handle, which Control.Invoke from the worker thread needs.
        form.Show();
        return form;
    }

    [Fact]
    public void IndexingAFolderStoresItsCueAndLooseTracks()
    {
        string root = TestFiles.NewFolder();
        // CUE times are mm:ss:ff. Track 1 starts at 0 and track 2 at 5 seconds in an 8-second WAV,
        // so they last 5 and 3 seconds.
        File.WriteAllText(Path.Combine(root, "a.cue"), "TITLE \"Album\"\nFILE \"a.wav\" WAVE\n  TRACK 01 AUDIO\n    INDEX 01 00:00:00\n  TRACK 02 AUDIO\n    INDEX 01 00:05:00\n");
        TestFiles.Wav(Path.Combine(root, "a.wav"), 8);
        // bonus.flac is named by no CUE, so it is the one loose track the status text counts.
        TestFiles.Flac(Path.Combine(root, "bonus.flac"), 30);

        using (frmMain form = ShowMainForm())
        {
            // As the "index folder" button does once a folder and a label are chosen.
            typeof(frmMain).GetField("_labelText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, "DiskC");
            // The private worker method is started on its own thread, as the button does, so this
            // thread stays free to pump messages in WaitFor.
            MethodInfo walk = typeof(frmMain).GetMethod("FolderSearchWork", BindingFlags.NonPublic | BindingFlags.Instance);
            // Thread.Start(object) passes root on as the method's folder argument.
            new Thread(folder => walk.Invoke(form, new[] { folder })).Start(root);

            ToolStripItem status = Field<ToolStripItem>(form, "_statusLabel");
            RowMergeView grid = Field<RowMergeView>(form, "_data");
            // The status text and the grid can update at different times, so the wait holds until
            // both are done.
            WaitFor(() => status.Text == string.Format(Texts.GetString("TSSLSTATUS_TEXT_TRACK_NOT_IN_CUES_INDEXED"), 1) && grid.RowCount == 6);
            // The durations are 5 and 3 seconds for the CUE tracks and 30 seconds for the FLAC's
            // 30 × 44100 samples.
            Assert.Equal(new[] { "00:00:05", "00:00:03", "00:00:30" }, TrackDAL.GetTracksByStorageLabel("DiskC").Select(x => x.TrackDuration));

            // A worker that fails ends like a cancel: a warning box shows and search is offered again.
            HistoryComboBox search = Field<HistoryComboBox>(form, "_searchHistoryComboBox");
            // Disabled first, so the later check proves that the completed handler turns search
            // back on.
            search.Enabled = false;
            MethodInfo completed = typeof(frmMain).GetMethod("IndexingBackgroundWorkerCompletedHandler", BindingFlags.NonPublic | BindingFlags.Instance);
            // The handler is called directly with an IOException as the error and cancelled set to
            // false. BoxShown closes the warning so that the call returns.
            Assert.True(BoxShown(Texts.GetString("MEXBOX_TITLE_WARNING"), () => completed.Invoke(form,
                new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new IOException("disk gone"), false) })));
            Assert.Equal(Texts.GetString("TSSLSTATUS_TEXT_CANCELED"), status.Text);
            Assert.True(search.Enabled);
        }
    }

    [Fact]
    public void MainFormStartsEmptyThenSearchesAndSavesOnClose()
    {
        using (frmMain form = ShowMainForm())
        {
            ToolStripItem status = Field<ToolStripItem>(form, "_statusLabel");
            HistoryComboBox search = Field<HistoryComboBox>(form, "_searchHistoryComboBox");
            // With an empty database the form shows the no-data status and keeps search disabled.
            Assert.Equal(Texts.GetString("TSSLSTATUS_TEXT_NO_DATA"), status.Text);
            Assert.False(search.Enabled);

            // Of the two albums, only the first title contains the search text, so every count in
            // the status below is 1.
            DataLayerTests.IndexCue("Blue Train", "DiskA", 1);
            DataLayerTests.IndexCue("Other", "DiskA", 4);
            // Indexing here skips the form, so search, which was disabled on the empty database,
            // is turned on by hand.
            search.Enabled = true;
            search.Text = "Blue";
            search.SearchButton.PerformClick();
            WaitFor(() => status.Text == string.Format(Texts.GetString("TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL"), 1, 1, 1));

            // One track and two filler rows, so the album's cover cell has room.
            RowMergeView grid = Field<RowMergeView>(form, "_data");
            int title = grid.Columns["TrackTitle"].Index, id = grid.Columns["TrackID"].Index;
            Assert.Equal(new object[] { "Track 1", "", "" }, Enumerable.Range(0, grid.RowCount).Select(x => grid.Rows[x].Cells[title].Value));
            // The filler rows carry TrackID 0 as a long, which is what marks them as fillers in
            // the grid and menu tests below.
            Assert.Equal(new object[] { 0L, 0L }, Enumerable.Range(1, 2).Select(x => grid.Rows[x].Cells[id].Value));
            // An unusual width lets the saved config prove that it was read from the grid when the
            // form closed.
            grid.Columns["TrackTitle"].Width = 321;

            // Closing saves the search history and column settings, which are read back through
            // the DAL after the using block.
            form.Close();
        }
        Assert.Equal(new[] { "Blue" }, SearchHistoryDAL.GetAllSearchContent());
        // The config is stored as XML text and turned back into a ConfigModel.
        ConfigModel config = SerializeHelper.XmlToEntity<ConfigModel>(MyConfigDAL.GetMyConfig());
        Assert.Equal(321, config.ColumsList.Single(x => x.ColumnName == "TrackTitle").Width);
    }

    /// <summary>
    /// Runs the action and closes any box with that title that it shows; true when one showed.
    /// </summary>
    private static bool BoxShown(string title, Action action)
    {
        bool shown = false;
        // A WinForms timer ticks on the UI thread. A modal box's own message loop keeps
        // dispatching those ticks, so the timer can close the box while action is still blocked
        // inside it.
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            timer.Tick += (sender, e) =>
            {
                // ToList takes a copy, because closing a box changes Application.OpenForms while
                // it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.Text == title).ToList())
                {
                    shown = true;
                    box.Close();
                }
            };
            timer.Start();
            // The action runs synchronously, and leaving the using block disposes the timer, so
            // nothing closes boxes after this returns.
            action();
        }
        return shown;
    }

    /// <summary>
    /// Runs the update check against a version file of that date and closes any box it shows.
    /// </summary>
    private static bool UpdatePromptShown(string latestVersionDate)
    {
        string file = Path.Combine(TestFiles.NewFolder(), "CheckVersion.xml");
        // Only the date changes between calls; ForceUpdate is false in every file.
        File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><CheckVersion><LatestVersionDate>" + latestVersionDate
            + "</LatestVersionDate><LatestVersionDownloadUri>http://www.mitavik.example/MitaVik.zip</LatestVersionDownloadUri><ForceUpdate>false</ForceUpdate></CheckVersion>");
        // The local file's URI stands in for the version address. The running version is dated 28
        // November 2023, and the prompt's title is the software name.
        return BoxShown(Texts.GetString("COMMOM_SOFTWARE_NAME"), () => new AutoUpdate(new Uri(file).AbsoluteUri, "1.0", new DateTime(2023, 11, 28)).CheckNewVersion());
    }

    [Fact]
    public void UpdateCheckAsksOnlyWhenTheReleaseIsNewer()
    {
        // A release dated 1 May 2024 is later than 28 November 2023, so the prompt shows.
        Assert.True(UpdatePromptShown("2024-05-01"));
        // An older release shows no box.
        Assert.False(UpdatePromptShown("2023-01-01"));
        // A date that does not parse shows no box and throws nothing out of CheckNewVersion.
        Assert.False(UpdatePromptShown("not a date"));
    }

    [Fact]
    public void FolderWalkSeparatesCuesFromLooseAudioAndStopsOnCancel()
    {
        string root = TestFiles.NewFolder();
        string album = Directory.CreateDirectory(Path.Combine(root, "Album")).FullName;
        string disc = Directory.CreateDirectory(Path.Combine(root, "Loose", "Disc")).FullName;
        File.WriteAllText(Path.Combine(album, "a.cue"), "FILE \"a.wav\" WAVE\n  TRACK 01 AUDIO\n    INDEX 01 00:00:00\n");
        // These are audio files in several cases, plus an image. Only the CUE goes into the
        // result, and only bonus.mp3 and c.FLAC go into extra.
        foreach (string file in new[] { Path.Combine(album, "a.wav"), Path.Combine(album, "bonus.mp3"), Path.Combine(disc, "c.FLAC"), Path.Combine(disc, "cover.jpg") })
            File.WriteAllText(file, "");
        // A folder that cannot be read, as its path is longer than the system takes, is skipped.
        string deep = string.Join("/", Enumerable.Repeat(new string('d', 200), 25));
        // The tree is made with the system's mkdir -p relative to root. The next line confirms
        // that Directory.GetFiles on it throws PathTooLongException.
        Process.Start(new ProcessStartInfo("mkdir", "-p " + deep) { WorkingDirectory = root, UseShellExecute = false }).WaitForExit();
        Assert.Throws<PathTooLongException>(() => Directory.GetFiles(Path.Combine(root, deep)));

        using (frmMain form = new frmMain())
        {
            // The finder is given the form, so it sees the form's cancel state.
            FileFinder finder = new FileFinder(form);
            List<string> extra;
            Assert.Equal(new[] { Path.Combine(album, "a.cue") }, finder.SearchFiles(root, out extra));
            // The walk order is not fixed, so the list is sorted before comparing.
            Assert.Equal(new[] { Path.Combine(album, "bonus.mp3"), Path.Combine(disc, "c.FLAC") }, extra.OrderBy(x => x));

            // After the form's cancel handler has run, another walk returns nothing in either
            // list.
            typeof(frmMain).GetMethod("OnCancelClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.Empty(finder.SearchFiles(root, out extra));
            Assert.Empty(extra);
        }
        // rm -rf removes the whole tree, including the too-long path.
        Process.Start(new ProcessStartInfo("rm", "-rf " + root) { UseShellExecute = false }).WaitForExit();
    }

    [Fact]
    public void ShowInFolderIsNotOfferedOnAFillerRow()
    {
        using (frmMain form = ShowMainForm())
        {
            DataLayerTests.IndexCue("Blue Train", "DiskA", 1);
            HistoryComboBox search = Field<HistoryComboBox>(form, "_searchHistoryComboBox");
            search.Enabled = true;
            search.Text = "Blue";
            search.SearchButton.PerformClick();
            RowMergeView grid = Field<RowMergeView>(form, "_data");
            // Three rows means one track and two filler rows.
            WaitFor(() => grid.RowCount == 3);

            // The cover cell right-clicked on the track's row, then on a filler row below it.
            MethodInfo mouseDown = typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            ToolStripItem folderItem = Field<ToolStripItem>(form, "_serverPositionItem");
            foreach (int row in new[] { 0, 2 })
            {
                mouseDown.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns["FrontCoverName"].Index, row, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
                // The folder item is available only on row 0, the real track.
                Assert.Equal(row == 0, folderItem.Available);
            }
            // The open context menu is closed, and the form stays shown.
            Field<ContextMenuStrip>(form, "_data_Menu").Close();
            Assert.True(form.Visible);
        }
    }

    [Fact]
    public void HistoryGoesBackAndForwardThroughEarlierSearches()
    {
        using (Form form = new Form())
        {
            HistoryComboBox box = new HistoryComboBox();
            form.Controls.Add(box);
            form.Show();
            List<string> searched = new List<string>();
            // Each GoSearch event records the text, so the list also shows whether back and
            // forward start a search.
            box.GoSearch += (sender, e) => searched.Add(box.Text);
            Button back = Field<Button>(box, "butBack");
            Button forward = Field<Button>(box, "butForward");

            box.Text = "first";
            box.SearchButton.PerformClick();
            box.Text = "second";
            box.SearchButton.PerformClick();
            Assert.True(back.Enabled);
            Assert.False(forward.Enabled);

            back.PerformClick();
            Assert.Equal("first", box.Text);
            // At the oldest entry, back is disabled.
            Assert.False(back.Enabled);
            forward.PerformClick();
            Assert.Equal("second", box.Text);
            // Back and forward each raise GoSearch, which gives four entries for two typed
            // searches.
            Assert.Equal(new[] { "first", "second", "first", "second" }, searched);
            // The drop-down lists the distinct searches, newest first.
            Assert.Equal(new[] { "second", "first" }, box.DropDownItems);
        }
    }

    [Fact]
    public void XmlHelperCreatesQueriesChangesAndSavesDocuments()
    {
        string path = Path.Combine(TestFiles.NewFolder(), "items.xml");
        // With a root name given, a new document is created for this path.
        XmlHelper created = new XmlHelper(path, "Root");
        created.InsertNode("/Root", "Item", "one", "id", "1");
        created.InsertNode("/Root", "Item", "two", "id", "2");
        // XPath indexes start at 1, so Item[2] is "two", and its id changes from 2 to 3.
        created.SetNodeAttributeValue("/Root/Item[2]", "id", "3");
        created.SaveNoClose();

        XmlHelper loaded = new XmlHelper(path);
        Assert.Equal(2, loaded.ChildCount("/Root"));
        // A path that matches nothing counts -1 rather than 0.
        Assert.Equal(-1, loaded.ChildCount("/Missing"));
        Assert.Equal("one", loaded.GetPathNodeValue("/Root/Item"));
        // The node is picked by its value "two", and its id reads back as the changed "3".
        Assert.Equal("3", loaded.GetNodeAttributeValue("/Root/Item", "id", "two"));

        DataTable table = new DataTable("Row");
        table.Columns.Add("Name");
        table.Rows.Add("x");
        table.Rows.Add("y");
        // Each row of the table named Row is written under /Root, and reading the Name column back
        // gives x and y.
        Assert.True(loaded.SaveDataTableToNode("/Root", table));
        Assert.Equal(new object[] { "x", "y" }, new XmlHelper(path).GetDataTableColToArray("/Root", "Name").ToArray());
        // A table read back from its file belongs to a DataSet already, and is saved all the same.
        string tableFile = Path.Combine(TestFiles.NewFolder(), "table.xml");
        Assert.True(loaded.SaveDataTableToXmlFile(table, tableFile));
        Assert.True(loaded.SaveDataTableToXmlFile(loaded.ReadXmlFileToDataTable(tableFile), tableFile));
        Assert.Equal(2, loaded.ReadXmlFileToDataTable(tableFile).Rows.Count);

        // The stream constructor reads a document from memory without a file.
        XmlHelper fromStream = new XmlHelper(new MemoryStream(Encoding.UTF8.GetBytes("<CheckVersion><ForceUpdate>true</ForceUpdate></CheckVersion>")));
        Assert.Equal("true", fromStream.GetPathNodeValue("/CheckVersion/ForceUpdate"));
    }

    [Fact]
    public void SearchOptionTicksReachTheDataLayer()
    {
        TestFiles.NewDatabase();
        // The culture is saved and restored in finally, so the tests that follow run unchanged.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            foreach (string name in new[] { "en-US", "zh-CN" })
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                using (frmSearchOption form = new frmSearchOption())
                {
                    CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                    Assert.Equal(name == "en-US" ? "Track title" : "曲目标题", list.GetItemText(list.Items[0]));
                    // Five items are ticked by default, the first five as the final check shows.
                    Assert.Equal(5, list.CheckedItems.Count);
                }
            }
            using (frmSearchOption form = new frmSearchOption())
            {
                CheckedListBox list = form.Controls.OfType<CheckedListBox>().Single();
                // Item 0 is unticked and item 5 ticked. Once the form is disposed, the data layer
                // holds 0,1,1,1,1,1,0,0 across its eight items.
                list.SetItemChecked(0, false);
                list.SetItemChecked(5, true);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
        Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 0, 0 }, SearchItemDAL.GetAllSearchItems().Select(x => x.CheckStatus));
    }

    [Fact]
    public void TextBoxShowsItsWatermarkUntilTextIsEntered()
    {
        using (Form form = new Form())
        {
            // The button takes the focus first, so the watermark stays until the box gets it.
            form.Controls.Add(new Button());
            TextBoxEx box = new TextBoxEx { WaterMark = "请输入存储标签", TabIndex = 1 };
            form.Controls.Add(box);
            form.Show();
            TextBox inner = box.Controls.OfType<TextBox>().Single();
            // Without focus, the inner box shows the watermark in WaterMarkColor, while Text on
            // the outer control stays empty.
            Assert.Equal("请输入存储标签", inner.Text);
            Assert.Equal(box.WaterMarkColor, inner.ForeColor);
            Assert.Equal("", box.Text);

            inner.Focus();
            // Focus clears the watermark from the inner box.
            Assert.Equal("", inner.Text);
            box.Text = "DiskA";
            Assert.Equal("DiskA", box.Text);

            // A target given after the form has loaded gets its moving frame when the box loses
            // focus. Mono has no user32 ShowWindow, which the frame is shown with last.
            TextBoxEx target = new TextBoxEx { Location = new System.Drawing.Point(0, 100) };
            form.Controls.Add(target);
            box.TargetTextBox = target;
            List<Exception> errors = new List<Exception>();
            // Exceptions raised on the UI thread during the focus change are collected instead of
            // ending the test, and the handler is removed right after.
            ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            target.Controls.OfType<TextBox>().Single().Focus();
            Application.ThreadException -= onError;
            // The private frame is made even when showing it fails.
            Assert.NotNull(Field<Form>(box, "target"));
            // Assert.All passes on an empty list, so this holds both where ShowWindow exists and
            // where it is missing.
            Assert.All(errors, x => Assert.IsType<EntryPointNotFoundException>(x));
        }
    }

    [Fact]
    public void GridSelectsEveryRowButAFiller()
    {
        using (Form form = new Form())
        {
            RowMergeView grid = new RowMergeView();
            form.Controls.Add(grid);
            grid.Columns.Add("TrackID", "TrackID");
            grid.Rows.Add(5L);
            // A TrackID of 0 marks this row as a filler.
            grid.Rows.Add(0L);
            form.Show();
            // The third row is the new row, whose TrackID cell has no value.
            foreach (DataGridViewRow row in grid.Rows) row.Selected = true;
            // The row with 5 and the new row, whose cell is null, are selected, while the 0 row
            // refuses selection.
            Assert.Equal(new[] { true, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Selected));
        }
    }
}
