using System.Net;
using System.Reflection;
using voiceManager;
using voiceManager.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainWindowTests : IDisposable
{
    const string Prefix = "http://127.0.0.1:18765/";
    static readonly HttpListener server = VendorServer.Start(Prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/voices"));
    static readonly string installDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "runaTts", "Voices", "Cerence");
    readonly Queue<DialogResult> answers = new();
    readonly List<string> shown = new();
    readonly System.Windows.Forms.Timer answerer = new() { Interval = 50 };
    MainWindow window;

    static MainWindowTests()
    {
        // The test host runs the tests with no entry assembly; Mono takes the first assembly
        // executed in the domain, so this one's Main makes the exe folder the test output.
        AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainWindowTests).Assembly.Location);
    }

    static void Main()
    {
    }

    public MainWindowTests()
    {
        if (Directory.Exists(installDir))
        {
            Directory.Delete(installDir, true);
        }
        // Answers each message box with the next queued answer, OK when none is queued.
        answerer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                shown.Add(form.Text);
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
            Get<DownloadProgress>(window, "dp").Dispose();
            window.Dispose();
        }
        if (Directory.Exists(installDir))
        {
            Directory.Delete(installDir, true);
        }
    }

    static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static void Install(string folder)
    {
        Directory.CreateDirectory(Path.Combine(installDir, folder));
        File.WriteAllText(Path.Combine(installDir, folder, "voice.dat"), folder);
    }

    void PumpUntil(Func<bool> done)
    {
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
        Environment.SetEnvironmentVariable("RUNATTS_VOICES_URL", url);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        window = new MainWindow();
        window.Show();
        PumpUntil(() => Get<bool>(window, "voicesLoaded"));
        return window;
    }

    List<string> Rows()
    {
        return Get<ListView>(window, "voicesLv").Items.Cast<ListViewItem>()
            .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
    }

    [Fact]
    public void StartSetsTitleLabelsButtonsAndColumns()
    {
        Open();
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
        var cached = System.Text.Json.JsonSerializer.Deserialize<List<Voice>>(File.ReadAllText(Path.Combine(Constants.GetExecutableDirectory(), "voices.json")));
        var size = cached.ToDictionary(v => v.Name, v => v.SizeInBytes + "B");
        Assert.Equal(new[]
        {
            $"Ben|English (United States)|Premium|{size["Ben"]}|installed",
            $"Isla|English (Scotland)|Compact|{size["Isla"]}|Available for download",
            $"Ada|English (United States)|Compact|{size["Ada"]}|Available for download",
        }, Rows());
    }
}
