/*
 * UI tests drive MainWindow through reflection on its private fields and methods, against a
 * catalogue server that VendorServer.Start builds once from the sample voice folders. Each test
 * gets a new instance: the constructor empties the install folder and starts a Forms timer that
 * answers every modal dialog from the answers queue, recording it in shown; Dispose undoes both. A
 * test seeds installed voices with Install, opens the window with Open, acts through checkboxes,
 * combo boxes and buttons, and waits with PumpUntil, because the window's work completes on the UI
 * thread while messages are pumped. Tests run one at a time since they share the install folder,
 * the cached voices.json, the server port and stderr.
 */
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using voiceManager;
using voiceManager.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainWindowTests : IDisposable
{
    /// <summary>
    /// The path here is "/", so a request for "/Isla_compact.zip" is looked up as
    /// "Isla_compact.zip".
    /// </summary>
    const string Prefix = "http://127.0.0.1:18765/";
    /// <summary>
    /// Static, so the listener starts at first use of the class and serves every test; the path
    /// climbs four folders from the test output directory to the sample voices.
    /// </summary>
    static readonly HttpListener server = VendorServer.Start(Prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/voices"));
    /// <summary>
    /// Tests expect installed voices here as {Name}_{VoiceType} folders, e.g. Ada_compact holding
    /// Ada.dat.
    /// </summary>
    static readonly string installDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "runaTts", "Voices", "Cerence");
    /// <summary>
    /// Consumed in order, one per modal dialog; when it is empty the dialog gets OK.
    /// </summary>
    readonly Queue<DialogResult> answers = new();
    /// <summary>
    /// "title: text" of each answered dialog in order; assertions index it and a failing PumpUntil
    /// prints it.
    /// </summary>
    readonly List<string> shown = new();
    /// <summary>
    /// A Forms timer only ticks while the UI thread pumps messages, that is inside a modal dialog's
    /// loop or PumpUntil.
    /// </summary>
    readonly System.Windows.Forms.Timer answerer = new() { Interval = 50 };
    MainWindow window;

    static MainWindowTests()
    {
        // The test host runs the tests with no entry assembly; Mono takes the first assembly
        // executed in the domain, so this one's Main makes the exe folder the test output.
        AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainWindowTests).Assembly.Location);
    }

    /// <summary>
    /// Empty, and only there so ExecuteAssembly in the static constructor has an entry point to
    /// run.
    /// </summary>
    static void Main()
    {
    }

    public MainWindowTests()
    {
        // Removes voices left by an earlier test, which would otherwise be listed as installed.
        if (Directory.Exists(installDir))
        {
            Directory.Delete(installDir, true);
        }
        // Answers each message box with the next queued answer, OK when none is queued.
        answerer.Tick += (s, e) =>
        {
            // ToList takes a snapshot because setting DialogResult closes the dialog and so
            // changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // The text comes from the dialog's private msgbox_text field; a modal form without
                // it adds only its title.
                shown.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form));
                form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
            }
        };
        answerer.Start();
    }

    public void Dispose()
    {
        answerer.Dispose();
        if (window is not null && !window.IsDisposed)
        {
            // The progress form held in the window's dp field is disposed as well; windows a test
            // already disposed are skipped.
            Get<DownloadProgress>(window, "dp").Dispose();
            window.Dispose();
        }
        if (Directory.Exists(installDir))
        {
            Directory.Delete(installDir, true);
        }
    }

    /// <summary>
    /// Finds the field on the object's runtime type; a wrong name makes GetField return null and
    /// the call throw, and a wrong T throws InvalidCastException.
    /// </summary>
    static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Makes a voice look installed, e.g. "Ben_premium" creates Ben_premium/Ben.dat containing the
    /// folder name.
    /// </summary>
    static void Install(string folder)
    {
        Directory.CreateDirectory(Path.Combine(installDir, folder));
        File.WriteAllText(Path.Combine(installDir, folder, folder.Split('_')[0] + ".dat"), folder);
    }

    /// <summary>
    /// dup and dup2 point file descriptor 2 at a temporary file and back again.
    /// </summary>
    [DllImport("libc")]
    static extern int dup(int fd);

    [DllImport("libc")]
    static extern int dup2(int fd, int fd2);

    // Gives what the process prints on stderr, where the user32 stand-in reports PostMessage,
    // until that holds the text expected.
    string StderrUntil(string expected, Action action)
    {
        var path = Path.GetTempFileName();
        // FileShare.ReadWrite lets File.ReadAllText in the polling loop open the file while this
        // handle still writes to it.
        using (var file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
        {
            // Keeps a copy of the original stderr descriptor, put back in finally even when the
            // action or the wait fails.
            var saved = dup(2);
            dup2((int)file.SafeFileHandle.DangerousGetHandle(), 2);
            try
            {
                action();
                PumpUntil(() => File.ReadAllText(path).Contains(expected));
            }
            finally
            {
                dup2(saved, 2);
            }
        }
        // Read again after the stream is closed and stderr restored, so the whole capture is
        // returned.
        return File.ReadAllText(path);
    }

    void PumpUntil(Func<bool> done)
    {
        // Checks done about every 10 ms, pumping messages between checks so window continuations,
        // timers and the answerer can run; after 15 seconds the last check decides the assertion.
        var until = DateTime.Now.AddSeconds(15);
        while (!done() && DateTime.Now < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done(), "message boxes: " + string.Join(", ", shown));
    }

    MainWindow Open(string url = Prefix)
    {
        // Set before the window is built; tests pass an unreachable or failing URL here to get the
        // offline path.
        Environment.SetEnvironmentVariable("RUNATTS_VOICES_URL", url);
        // With this context on the test thread, the window's awaits resume on this thread, which
        // PumpUntil pumps.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        window = new MainWindow();
        window.Show();
        // Returns only once the window's private voicesLoaded flag is true.
        PumpUntil(() => Get<bool>(window, "voicesLoaded"));
        return window;
    }

    ListViewItem Item(string name)
    {
        // Single throws if no visible row, or more than one, has that text, so the voice must pass
        // the current filters.
        return Get<ListView>(window, "voicesLv").Items.Cast<ListViewItem>().Single(item => item.Text == name);
    }

    string Status(string name)
    {
        // The fifth column, Status.
        return Item(name).SubItems[4].Text;
    }

    void Click(string button)
    {
        Get<Button>(window, button).PerformClick();
    }

    void InstallFromLocal(string zip)
    {
        // The file dialog cannot be driven here: its file goes to the handler's next step.
        var task = (Task)typeof(MainWindow).GetMethod("validateVoiceArchive", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { zip });
        PumpUntil(() => task.IsCompleted);
        task.GetAwaiter().GetResult();
    }

    List<string> Rows()
    {
        // Joins each row's column texts with "|", e.g. "Ben|English (United
        // States)|Premium|{size}B|installed".
        return Get<ListView>(window, "voicesLv").Items.Cast<ListViewItem>()
            .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
    }

    [Fact]
    public void StartSetsTitleLabelsButtonsAndColumns()
    {
        Open();
        // "&" marks the mnemonic letter of a label or button.
        Assert.Equal("Runa-Tts for Windows voice manager", window.Text);
        Assert.Equal("&Language:", Get<Label>(window, "languagesLb").Text);
        Assert.Equal("&Install selected", Get<Button>(window, "installBtn").Text);
        Assert.Equal("Remove &all", Get<Button>(window, "removeAllBtn").Text);
        Assert.Equal(new[] { "Voice name", "Language", "Quality", "Size", "Status" },
            Get<ListView>(window, "voicesLv").Columns.Cast<ColumnHeader>().Select(c => c.Text));
    }

    [Fact]
    public void CatalogueIsCachedAndListedWithInstalledFirst()
    {
        Install("Ben_premium");
        Open();
        // Sizes are taken from the cache the window wrote, since they depend on the zipped sample
        // files; each row shows the byte count followed by B.
        var cached = System.Text.Json.JsonSerializer.Deserialize<List<Voice>>(File.ReadAllText(Path.Combine(Constants.GetExecutableDirectory(), "voices.json")));
        var size = cached.ToDictionary(v => v.Name, v => v.SizeInBytes + "B");
        Assert.Equal(new[]
        {
            $"Ben|English (United States)|Premium|{size["Ben"]}|installed",
            $"Isla|English (Scotland)|Compact|{size["Isla"]}|Available for download",
            $"Ada|English (United States)|Compact|{size["Ada"]}|Available for download",
        }, Rows());
    }

    [Fact]
    public void FilterByLanguageThenQuality()
    {
        Open();
        var languages = Get<ComboBox>(window, "languagesCb");
        var qualities = Get<ComboBox>(window, "qualityCb");
        // The first entry of both combo boxes is "All"; languages are listed by displayName.
        Assert.Equal(new[] { "All", "English (United States)", "English (Scotland)" }, languages.Items.Cast<Language>().Select(l => l.displayName));
        Assert.Equal(new[] { "All", "Compact", "Premium" }, qualities.Items.Cast<string>());
        // Index 1 keeps English (United States), leaving Ada and Ben; the list changes
        // asynchronously, hence the wait.
        languages.SelectedIndex = 1;
        PumpUntil(() => Rows().Count == 2);
        Assert.Equal(new[] { "Ada", "Ben" }, Rows().Select(r => r.Split('|')[0]));
        // Index 2 is Premium, which only Ben has among those two.
        qualities.SelectedIndex = 2;
        PumpUntil(() => Rows().Count == 1);
        Assert.StartsWith("Ben|", Rows()[0]);
    }

    [Fact]
    public void CheckingQueuesInstallOrRemovalAndSurvivesFilterChange()
    {
        Install("Ben_premium");
        Open();
        // Checking uninstalled Ada and Isla counts toward install, installed Ben toward removal,
        // and the button texts switch between singular and plural.
        Item("Ada").Checked = true;
        Item("Isla").Checked = true;
        Item("Ben").Checked = true;
        Assert.Equal("&Install 2 voices", Get<Button>(window, "installBtn").Text);
        Assert.Equal("&Remove 1 voice", Get<Button>(window, "removeBtn").Text);
        Assert.True(Get<Button>(window, "removeBtn").Enabled);
        Item("Isla").Checked = false;
        Assert.Equal("&Install 1 voice", Get<Button>(window, "installBtn").Text);
        Assert.True(Get<Button>(window, "installBtn").Enabled);
        Get<ComboBox>(window, "languagesCb").SelectedIndex = 1;
        PumpUntil(() => Rows().Count == 2);
        Assert.True(Item("Ada").Checked && Item("Ben").Checked);
    }

    [Fact]
    public void InstallDownloadsChecksExtractsBroadcastsAndRelists()
    {
        Open();
        Item("Ada").Checked = true;
        // Expected stderr line for a broadcast of the window's registered message id, in hex, with
        // both parameters zero.
        var broadcast = $"PostMessage hwnd=0xffff msg=0x{Get<uint>(window, "msgId"):x} wParam=0 lParam=0";
        var stderr = StderrUntil(broadcast, () =>
        {
            Click("installBtn");
            PumpUntil(() => Status("Ada") == "installed");
        });
        Assert.Contains(broadcast, stderr);
        Assert.True(File.Exists(Path.Combine(installDir, "Ada_compact", "Ada.dat")));
        Assert.Empty(shown);
    }

    [Fact]
    public void InstallReportsBadHashOrFailedDownloadAndGoesOn()
    {
        Open();
        ((Voice)Item("Ben").Tag).PackageHash = "0000";
        ((Voice)Item("Isla").Tag).DownloadUrl = Prefix + "missing.zip";
        Item("Ben").Checked = true;
        Item("Isla").Checked = true;
        Item("Ada").Checked = true;
        Click("installBtn");
        PumpUntil(() => Status("Ada") == "installed" && Get<Button>(window, "installBtn").Enabled);
        // Errors come in the order the voices were checked, and Ada still installs after both.
        Assert.Equal("Error: Integrity check failled. Voice could not be installed", shown[0]);
        Assert.StartsWith("Error: Voice cannot be downloaded", shown[1]);
        Assert.False(Directory.Exists(Path.Combine(installDir, "Ben_premium")));
        Assert.False(Get<DownloadProgress>(window, "dp").Visible);
        // The two failed voices stay queued.
        Assert.Equal("&Install 2 voices", Get<Button>(window, "installBtn").Text);
    }

    [Fact]
    public void CancelStopsDownloadAndKeepsVoiceQueued()
    {
        Open();
        Item("Ada").Checked = true;
        // The click on Cancel waits in the queue, as a user's does, while the download runs.
        window.BeginInvoke(new Action(Get<Button>(Get<DownloadProgress>(window, "dp"), "cancelBtn").PerformClick));
        Click("installBtn");
        PumpUntil(() => shown.Count == 1 && Get<Button>(window, "installBtn").Enabled);
        Assert.Equal("Canceled: Download canceled!", shown[0]);
        Assert.False(Directory.Exists(Path.Combine(installDir, "Ada_compact")));
        Assert.Equal("Available for download", Status("Ada"));
        Assert.Equal("&Install 1 voice", Get<Button>(window, "installBtn").Text);
    }

    [Fact]
    public void InstallFromLocalFileChecksHashAgainstCatalogue()
    {
        Open();
        var zip = Path.Combine(Path.GetTempPath(), "Isla_compact.zip");
        // A real package from the server, whose SHA-1 matches Isla's catalogue entry.
        new WebClient().DownloadFile(Prefix + "Isla_compact.zip", zip);
        // With Isla's folder already present the first dialog is answered Yes and the second
        // refuses the archive.
        Install("Isla_compact");
        answers.Enqueue(DialogResult.Yes);
        InstallFromLocal(zip);
        Assert.StartsWith("Error: Voice cannot be installed", shown[1]);
        Assert.Equal("Available for download", Status("Isla"));

        Directory.Delete(Path.Combine(installDir, "Isla_compact"), true);
        answers.Enqueue(DialogResult.Yes);
        InstallFromLocal(zip);
        // The third dialog, answered Yes, asks to install once the folder is gone.
        Assert.Equal("Install voice: Do you want to install voice Isla_Compact?", shown[2]);
        Assert.True(File.Exists(Path.Combine(installDir, "Isla_compact", "Isla.dat")));
        PumpUntil(() => Status("Isla") == "installed");

        // Appended bytes change the SHA-1, so the archive no longer matches the catalogue; the
        // dialog gets the default OK.
        File.AppendAllText(zip, "changed");
        InstallFromLocal(zip);
        Assert.Equal("Error: Integrity check Failed! This archive cannot be installed.", shown[3]);
        File.Delete(zip);
    }

    [Fact]
    public void RemoveSelectedDeletesCheckedInstalledVoices()
    {
        Install("Ada_compact");
        Install("Ben_premium");
        Open();
        Item("Ada").Checked = true;
        // Yes confirms; only checked Ada is removed while installed Ben stays, and a second dialog
        // follows.
        answers.Enqueue(DialogResult.Yes);
        Click("removeBtn");
        PumpUntil(() => shown.Count == 2);
        Assert.Equal("Confirmation: Do you want to proceed with this action? 1 voice will be removed from your computer.", shown[0]);
        Assert.False(Directory.Exists(Path.Combine(installDir, "Ada_compact")));
        Assert.True(Directory.Exists(Path.Combine(installDir, "Ben_premium")));
        PumpUntil(() => Status("Ada") == "Available for download");
    }

    [Fact]
    public void RemoveAllDeletesEveryInstalledVoiceAndEmptiesRemovalQueue()
    {
        Install("Ada_compact");
        Install("Isla_compact");
        Open();
        // Remove all takes both installed voices whatever is checked, then clears Ada's check and
        // disables Remove selected.
        Item("Ada").Checked = true;
        answers.Enqueue(DialogResult.Yes);
        Click("removeAllBtn");
        PumpUntil(() => shown.Count == 2);
        Assert.Equal("Confirmation: Do you want to proceed with this action? 2 voices will be removed from your computer.", shown[0]);
        Assert.Empty(Directory.GetDirectories(installDir));
        PumpUntil(() => Status("Ada") == "Available for download");
        Assert.False(Item("Ada").Checked);
        Assert.False(Get<Button>(window, "removeBtn").Enabled);
    }

    [Theory]
    [InlineData("http://127.0.0.1:1/")]
    [InlineData(Prefix + "missing/")]
    public void UnreachableOrFailingServerListsInstalledVoicesFromCacheIfAny(string url)
    {
        // A first opening with the working server writes voices.json next to the executable, read
        // back below as the offline list.
        Open();
        window.Dispose();
        Install("Ben_premium");
        Open(url);
        Assert.Equal("Warning: Could not fetch voice list from network. Only offline installations will be available", Assert.Single(shown));
        Assert.Equal("Ben", Assert.Single(Rows()).Split('|')[0]);
        window.Dispose();
        // Without the cache, the same failure lists nothing.
        File.Delete(Path.Combine(Constants.GetExecutableDirectory(), "voices.json"));
        Open(url);
        Assert.Empty(Rows());
    }

    [Fact]
    public void CloseAsksOnlyWhileDownloadingQueuedVoices()
    {
        Open();
        Item("Ada").Checked = true;
        answers.Enqueue(DialogResult.No);
        // The posted close runs during the download; answering No keeps the window open and the
        // download goes on.
        window.BeginInvoke(new Action(() => Click("closeBtn")));
        Click("installBtn");
        PumpUntil(() => Status("Ada") == "installed");
        Assert.Equal("Downloads in progress: Do you really want to quit this app?", Assert.Single(shown));
        Assert.True(window.Visible);
        // A second close, with nothing downloading, hides the window without another dialog.
        Click("closeBtn");
        PumpUntil(() => !window.Visible);
        Assert.Single(shown);
    }
}
