/*
 * Lists voice packages from an online catalog, or from a cached copy when the catalog cannot be
 * fetched, and installs or removes them as folders under the common application data directory.
 * MainWindow_Load loads the catalog, marks voices whose folders already exist as installed, and
 * binds the filter combo boxes. Their selection handler rebuilds the list view from the filtered
 * catalog. Ticking and unticking items moves voices into pendingInstall or pendingRemove, and
 * UpdateControls derives the button states and labels from those lists and installedVoices.
 * Downloaded and local archives are matched against the catalog's SHA-1 hash before extraction,
 * and each successful install broadcasts a registered window message.
 */
using System.ComponentModel;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.Json;
using voiceManager.Models;

namespace voiceManager
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Progress window shown while installBtn_Click downloads; downloadAndInstall reports
        /// progress to it and takes its cancellation token.
        /// </summary>
        private DownloadProgress dp;
        /// <summary>
        /// Set when the catalog fetch fails; refreshVoicesList then lists only installed voices.
        /// </summary>
        private bool offlineUsage;
        /// <summary>
        /// The full catalog; installedVoices, pendingInstall and pendingRemove hold items taken
        /// from it, and each item's Installed flag is changed in place.
        /// </summary>
        private List<Voice> voices;
        /// <summary>
        /// True while installBtn_Click works through the queue; QuitApp asks for confirmation only
        /// then.
        /// </summary>
        private bool downloading;
        /// <summary>
        /// Kept false while FillVoicesList rebuilds the list, so the check handlers ignore the
        /// Checked values it sets on new items.
        /// </summary>
        private bool voicesLoaded;
        private uint msgId;
        /// <summary>
        /// Set in MainWindow_Load before the fetch, because FetchFromOnline writes its cache to
        /// this path.
        /// </summary>
        string jsonPath;
        private List<Voice> installedVoices;
        private List<Voice> pendingInstall;
        private List<Voice> pendingRemove;
        private List<Language> languages;
        /// <summary>
        /// Each voice is extracted into a subfolder named Name_VoiceType, and MainWindow_Load reads
        /// installed voices back by splitting those folder names on '_'.
        /// </summary>
        private readonly string installationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Constants.APP_SHORT_NAME, "Voices", "Cerence");
        /// <summary>
        /// languages must exist before InitializeLanguageList fills it, and InitializeComponent
        /// must run before InitializeLabels sets texts on its controls.
        /// </summary>
        public MainWindow()
        {
            languages = new List<Language>();
            InitializeComponent();
            InitializeLanguageList();
            InitializeLabels();

            dp = new DownloadProgress();
            dp.CancelClicked += cancelDownloads;


            installedVoices = new();
            pendingRemove = new();
            pendingInstall = new();

            // The id is posted to all top-level windows after each install, so other processes
            // registering the same string can react.
            msgId = NativeMethods.RegisterWindowMessage(Constants.VOICES_UPDATED_MSG_ID);
        }

        /// <summary>
        /// The first entry is "All" with null codes; the filters recognise it by its translated
        /// display name.
        /// </summary>
        private void InitializeLanguageList()
        {
            languages.Add(new Language(null, null, Translator._("All")));
            foreach (var lang in LocaleMapper.languageMap)
            {
                string displayName;

                if (lang.Value == null)
                {
                    // Entries with no locale take their name from additionalLocales; if the key is
                    // absent there, displayName stays null.
                    LocaleMapper.additionalLocales.TryGetValue(lang.Key, out displayName);
                }
                else
                {
                    // Get a single display name
                    var culture = new System.Globalization.CultureInfo(lang.Value);
                    displayName = culture.DisplayName;
                }
                languages.Add(new Language(lang.Value, lang.Key, displayName));
            }
        }

        private void InitializeLabels()
        {
            // An ampersand in a label marks the following letter as its keyboard access key.
            Text = Translator._("{0} voice manager", Constants.PRODUCT_NAME);
            languagesLb.Text = Translator._("&Language:");
            qualityLb.Text = Translator._("Q&uality:");
            voicesLb.Text = Translator._("&Voices:");
            voiceCol.Text = Translator._("Voice name");
            languageCol.Text = Translator._("Language");
            qualityCol.Text = Translator._("Quality");
            sizeCol.Text = Translator._("Size");
            statusCol.Text = Translator._("Status");
            installBtn.Text = Translator._("&Install selected");
            installFromLocalBtn.Text = Translator._("Install from a local &file...");
            removeBtn.Text = Translator._("&Remove selected");
            removeAllBtn.Text = Translator._("Remove &all");
            closeBtn.Text = Translator._("&Close");

        }

        /// <summary>
        /// On a success status, returns the parsed catalog and also saves the raw JSON to jsonPath
        /// as the offline cache; a failed write is only logged.
        /// </summary>
        private async Task<List<Voice>> FetchFromOnline()
        {
            var client = new HttpClient();
            try
            {
                client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("RUNATTS_VOICES_URL") ?? "https://files.vendor.example/ve-voices/");
                HttpResponseMessage response = await client.GetAsync("voices.json");
                if (response.IsSuccessStatusCode)
                {
                    var jsonContent = await response.Content.ReadAsStringAsync();
                    try
                    {
                        File.WriteAllText(jsonPath, jsonContent);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error writing JSON to file: " + ex.Message);
                    }
                    return JsonSerializer.Deserialize<List<Voice>>(jsonContent);
                }
            }
            finally
            {
                client?.Dispose();
            }
            // A non-success status takes the offline path in MainWindow_Load, as an unreachable server does.
            throw new HttpRequestException();
        }
        /// <summary>
        /// Read and parse errors are not caught here.
        /// </summary>
        private List<Voice> LoadJsonFromFile(string filePath)
        {
            string jsonContent = File.ReadAllText(filePath);
            return JsonSerializer.Deserialize<List<Voice>>(jsonContent);
        }


        /// <summary>
        /// Offers in the filters only the qualities and languages that occur in the catalog.
        /// Binding a DataSource raises SelectedIndexChanged, but refreshVoicesList returns early
        /// until languagesCb holds a Language, so the list is first filled once languagesCb is
        /// bound.
        /// </summary>
        private void InitializeLanguages()
        {
            if (this.voices is null)
            {
                return;
            }
            var voiceQualities = this.voices.Select(v => v.VoiceType).Distinct().ToList();
            // The QualityMap indexer throws for a VoiceType it has no entry for.
            var qualities = voiceQualities.Select(quality => QualityMap.qualityMap[quality]).ToList();
            qualities.Insert(0, Translator._("All"));
            qualityCb.DataSource = qualities;
            qualityCb.SelectedIndex = 0;
            var voiceLangs = this.voices.Select(v => v.LangCode).Distinct().ToList();
            // "All" is kept by display name, since its code is null and matches no voice.
            var voiceLanguages = this.languages.Where(lang => voiceLangs.Contains(lang.cerenceCode) || lang.displayName == Translator._("All")).ToList();
            languagesCb.DisplayMember = "displayName";
            languagesCb.DataSource = voiceLanguages;
            languagesCb.SelectedIndex = 0;
        }
        /// <summary>
        /// Formats a byte count with one decimal in the largest fitting unit: 1536 gives log base
        /// 1024 of about 1.06, so place 1 and 1536 / 1024 = 1.5, giving "1.5KB". Zero is handled
        /// apart because its logarithm is negative infinity, and the sign of negative counts is
        /// restored at the end.
        /// </summary>
        private string BytesToString(long byteCount)
        {
            string[] suf = { Translator._("B"), Translator._("KB"), Translator._("MB"), Translator._("GB"), Translator._("TB"), Translator._("PB"), Translator._("EB") }; 
            if (byteCount == 0)
                return "0" + suf[0];
            long bytes = Math.Abs(byteCount);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

        private async void onFilterSelectionChanged(object sender, EventArgs e)
        {
            await refreshVoicesList().ConfigureAwait(false);
        }

        /// <summary>
        /// Combines the language, quality and offline filters, then rebuilds the list off the UI
        /// thread.
        /// </summary>
        private async Task refreshVoicesList()
        {
            if (languagesCb.SelectedItem is not Language selectedLanguage)
            {
                return;
            }

            var selectedQuality = qualityCb.SelectedItem as string;
            // Maps the chosen display text back to its VoiceType key; for "All" nothing matches
            // and the key is null, but the "All" test in the filter makes it unused.
            var voiceType = QualityMap.qualityMap.FirstOrDefault(kv => kv.Value == selectedQuality).Key;

            var result = voices.Where(v =>
                (selectedLanguage.displayName == Translator._("All") || v.LangCode == selectedLanguage.cerenceCode) &&
                (selectedQuality == Translator._("All") || v.VoiceType == voiceType) && (!offlineUsage || v.Installed)
            ).ToList();
            if (result != null)
            {
                // FillVoicesList builds the items on a pool thread and hands only the list view
                // update to the UI thread.
                await Task.Run(() => FillVoicesList(result));
            }
        }

        /// <summary>
        /// Installed voices come first, because OrderByDescending puts true before false.
        /// </summary>
        private async Task FillVoicesList(List<Voice> voices)
        {
            voicesLoaded = false;
            var voicesToFill = voices.OrderByDescending(v => v.Installed).ToList();
            List<ListViewItem> listItems = voicesToFill.Select(voice =>
                {
                    var item = new ListViewItem { Text = voice.Name };
                    item.SubItems.Add(this.languages.Where(lang => lang.cerenceCode == voice.LangCode).Select(lang => lang.displayName).FirstOrDefault());
                    item.SubItems.Add(QualityMap.qualityMap[voice.VoiceType]);
                    item.SubItems.Add(BytesToString(voice.SizeInBytes));
                    item.SubItems.Add(voice.Installed ? Translator._("installed") : Translator._("Available for download"));
                    item.Tag = voice;
                    // Restoring ticks from the pending lists keeps the user's choices across
                    // filter changes; voicesLoaded is false here, so adding these checked items
                    // does not add them to the lists a second time.
                    item.Checked = this.pendingInstall.Contains(voice) || this.pendingRemove.Contains(voice);
                    return item;
                }).ToList();
            // Update the UI on the main thread
            voicesLv.Invoke(new MethodInvoker(() =>
            {
                voicesLv.Items.Clear();
                voicesLv.Items.AddRange(listItems.ToArray());

                // Select the first item
                if (voicesLv.Items.Count > 0)
                {
                    voicesLv.Items[0].Selected = true;
                }
            }));
            voicesLoaded = true;
        }
        private async void MainWindow_Load(object sender, EventArgs e)
        {
            // The catalog cache sits next to the executable.
            jsonPath = Path.Combine(Constants.GetExecutableDirectory(), "voices.json");
            try
            {
                voices = await FetchFromOnline();
            }
            catch (HttpRequestException)
            {
                offlineUsage = true;
                MessageBox.Show(Translator._("Could not fetch voice list from network. Only offline installations will be available"), Translator._("Warning"));
                // Offline mode reads the voices.json cached next to the executable, and lists
                // nothing before a first fetch has cached it.
                voices = File.Exists(jsonPath) ? LoadJsonFromFile(jsonPath) : new List<Voice>();
            }
            // Folder "abc_hq" yields name "abc" and type "hq"; folders with another count of
            // parts, or with no matching catalog entry, are skipped.
            if (Directory.Exists(installationDirectory))
            {
                var packages = Directory.GetDirectories(installationDirectory);
                // Counts every subfolder, including ones that match no catalog voice.
                removeAllBtn.Enabled = packages.Length > 0;
                foreach (var package in packages)
                {
                    var packageNameComponents = Path.GetFileName(package)?.Split('_');
                    if (packageNameComponents is not null && packageNameComponents.Length == 2)
                    {
                        var voiceName = packageNameComponents[0];
                        var voiceType = packageNameComponents[1];
                        var voice = voices.FirstOrDefault(v => v.Name == voiceName && v.VoiceType == voiceType);
                        if (voice is not null)
                        {
                            voice.Installed = true;
                            installedVoices.Add(voice);
                        }
                    }
                }
            }
            // Runs after the Installed flags are set, so the first fill shows the correct status
            // and order.
            InitializeLanguages();
        }
        /// <summary>
        /// Returns true after starting the exit, and false when the user declines so that
        /// MainWindow_FormClosing can cancel the close.
        /// </summary>
        private bool QuitApp()
        {
            var dr = DialogResult.Yes;
            if (downloading && pendingInstall.Count > 0)
            {
                dr = MessageBox.Show(Translator._("Do you really want to quit this app?"), Translator._("Downloads in progress"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            if (dr == DialogResult.Yes)
            {
                Application.Exit();
                return true;
            }
            return false;
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.QuitApp();
        }


        private async void installFromLocalBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new();
            dlg.Filter = "Zip Files|*.zip";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var zipFile = dlg.FileName;
                await validateVoiceArchive(zipFile);
            }

        }

        /// <summary>
        /// Identifies the voice only by the archive's SHA-1 compared with each catalog PackageHash;
        /// the file name plays no part. The list is refreshed after a confirmed attempt whether or
        /// not extraction succeeded, and the pending lists are left unchanged.
        /// </summary>
        private async Task validateVoiceArchive(string zipFile)
        {
            var fileHash = ComputeSHA1Checksum(zipFile);
            var voice = voices.FirstOrDefault(v => v.PackageHash == fileHash);
            if (voice is not null)
            {
                var dr = MessageBox.Show(Translator._("Do you want to install voice {0}_{1}?", voice.Name, QualityMap.qualityMap[voice.VoiceType]), Translator._("Install voice"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // The archive stays open only for the extraction.
                    using (var archive = ZipFile.OpenRead(zipFile))
                    {
                        if (await installVoice(voice, archive))
                        {
                            await OnInstallationComplete(voice);
                        }
                    }
                    await refreshVoicesList();
                }
            }
            else
            {
                MessageBox.Show(Translator._("Integrity check Failed! This archive cannot be installed."), Translator._("Error"));
            }
        }

        /// <summary>
        /// Gives 40 lowercase hex digits without dashes, the same form downloadAndInstall builds,
        /// so both compare to PackageHash the same way.
        /// </summary>
        private string ComputeSHA1Checksum(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(stream);
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Extracts into Name_VoiceType and records the voice in installedVoices; the Installed
        /// flag is set later by OnInstallationComplete. On failure a message is shown and false
        /// returned; ExtractToDirectory throws IOException when a file it would write already
        /// exists.
        /// </summary>
        private async Task<bool> installVoice(Voice voice, ZipArchive archive)
        {
            string extractionPath = Path.Combine(installationDirectory, $"{voice.Name}_{voice.VoiceType}");
            try
            {
                Directory.CreateDirectory(extractionPath);
            }
            catch (Exception)
            {
                MessageBox.Show(Translator._("Destination directory cannot be created"), Translator._("Error"));
                return false;
            }
            try
            {
                archive.ExtractToDirectory(extractionPath);
                installedVoices.Add(voice);

            }
            catch (IOException ex)
            {
                MessageBox.Show(Translator._("Voice cannot be installed {0}", ex.Message), Translator._("Error"));
                return false;
            }
            return true;
        }
        /// <summary>
        /// The broadcast is posted five seconds later on a continuation that is not awaited, so the
        /// caller does not wait for it.
        /// </summary>
        private async Task OnInstallationComplete(Voice voice)
        {
            voice.Installed = true;
            using (var notifyIcon = new NotifyIcon { Icon = SystemIcons.Information, BalloonTipTitle = Translator._("Success!"), BalloonTipText = Translator._("{0}_{1} has been successfully installed!", voice.Name, QualityMap.qualityMap[voice.VoiceType]), Visible = true })
            {
                notifyIcon.ShowBalloonTip(2000);
                _ = Task.Delay(5000).ContinueWith(t => NativeMethods.PostMessage(NativeMethods.HWND_BROADCAST, msgId, 0, 0));
            }
        }
        /// <summary>
        /// Loops over a copy because downloadAndInstall removes finished voices from
        /// pendingInstall. A cancel stops the rest of the queue; an HTTP or IO error on one voice
        /// does not.
        /// </summary>
        private async void installBtn_Click(object sender, EventArgs e)
        {

            dp.Show();

            foreach (var voice in pendingInstall.ToList())
            {
                dp.ResetCancellationToken();

                installBtn.Enabled = false;
                downloading = true;
                try
                {
                    await downloadAndInstall(voice, dp.CancellationToken);
                }
                catch (OperationCanceledException)
                {
                    MessageBox.Show(Translator._("Download canceled!"), Translator._("Canceled"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    await refreshVoicesList();
                    downloading = false;
                    this.UpdateControls();
                    return;
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is IOException)
                {
                    // The voice stays queued, and the next one is downloaded.
                    MessageBox.Show(Translator._("Voice cannot be downloaded {0}", ex.Message), Translator._("Error"));
                }
            }
            dp.Hide();
            await refreshVoicesList();
            downloading = false;
            this.UpdateControls();
        }

        private void cancelDownloads(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Buffers the whole package in memory while hashing it block by block, then extracts it
        /// only if the hash matches the catalog. On success the voice moves from pendingInstall to
        /// pendingRemove, since its item stays ticked and ticked installed voices count as pending
        /// removal.
        /// </summary>
        private async Task downloadAndInstall(Voice voice, CancellationToken cancellationToken)
        {
            using (var httpClient = new HttpClient())
            using (var response = await httpClient.GetStreamAsync(voice.DownloadUrl))
            using (var sha1 = SHA1.Create())
            using (var memoryStream = new MemoryStream())
            {
                var buffer = new byte[4096];
                long totalBytesRead = 0;
                long totalBytesToRead = voice.SizeInBytes;
                int bytesRead;

                while ((bytesRead = await response.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    sha1.TransformBlock(buffer, 0, bytesRead, null, 0);
                    memoryStream.Write(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;
                    // Based on the catalog size rather than the response length: 2048 of 8192
                    // bytes gives 25, and the value is not capped.
                    var progressPercentage = (int)(totalBytesRead * 100 / totalBytesToRead);
                    dp.UpdateProgress(voice.Name, QualityMap.qualityMap[voice.VoiceType], progressPercentage, BytesToString(totalBytesRead), BytesToString(totalBytesToRead));
                }
                // A zero-length final block completes the hash, which must happen before sha1.Hash
                // can be read.
                sha1.TransformFinalBlock(buffer, 0, 0);
                var downloadHash = BitConverter.ToString(sha1.Hash).Replace("-", "").ToLower();
                if (downloadHash == voice.PackageHash)
                {
                    // Reading a ZipArchive needs a seekable stream, which the MemoryStream
                    // provides.
                    using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Read))
                    {
                        if (await installVoice(voice, archive))
                        {
                            pendingInstall.Remove(voice);
                            pendingRemove.Add(voice);
                            await OnInstallationComplete(voice);
                        }

                    }
                }
                else
                {
                    MessageBox.Show(Translator._("Integrity check failled. Voice could not be installed"), Translator._("Error"));
                }
            }
        }

        /// <summary>
        /// Focus moves to the list only when this window is active. The labels pick singular or
        /// plural by count, so 1 gives "&amp;Install 1 voice" and 3 gives "&amp;Install 3 voices".
        /// </summary>
        private void UpdateControls()
        {
            // Check if there is an active form and if it's the MainWindow instance
            if (Form.ActiveForm is MainWindow)
            {
                // Set focus to the voicesLv control
                voicesLv.Focus();
            }
            installBtn.Enabled = pendingInstall.Count > 0;
            removeBtn.Enabled = pendingRemove.Count > 0;
            removeAllBtn.Enabled = installedVoices.Count > 0;
            installBtn.Text = Translator._n("&Install {0} voice", "&Install {0} voices", pendingInstall.Count, pendingInstall.Count);
            removeBtn.Text = Translator._n("&Remove {0} voice", "&Remove {0} voices", pendingRemove.Count, pendingRemove.Count);
        }

        /// <summary>
        /// Deletes the folder of each voice in installedVoices recursively, working on a copy
        /// because the list shrinks during the loop; folders never matched to the catalog are left
        /// in place.
        /// </summary>
        private async void removeAllBtn_Click(object sender, EventArgs e)
        {
            var dr = MessageBox.Show(Translator._n("Do you want to proceed with this action? {0} voice will be removed from your computer.", "Do you want to proceed with this action? {0} voices will be removed from your computer.", installedVoices.Count, installedVoices.Count), Translator._("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                foreach (var voice in installedVoices.ToList())
                {
                    Directory.Delete($"{installationDirectory}\\{voice.Name}_{voice.VoiceType}", true);
                    voice.Installed = false;
                    installedVoices.Remove(voice);
                    pendingRemove.Remove(voice);
                }
                if (installedVoices.Count == 0)
                {
                    UpdateControls();
                }
                await refreshVoicesList();

                MessageBox.Show(Translator._("All voices were removed from computer"), Translator._("Success"));
            }
        }

        /// <summary>
        /// Raised before the check state changes, and it handles only unticking: the voice leaves
        /// pendingRemove if installed, otherwise pendingInstall. Ticking is handled in
        /// voicesLv_ItemChecked.
        /// </summary>
        private void voicesLv_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.voicesLoaded)
            {
                var voice = (Voice)this.voicesLv.Items[e.Index].Tag;

                if ((e.CurrentValue == CheckState.Checked) && (e.NewValue == CheckState.Unchecked))
                {
                    var pendingList = voice.Installed ? this.pendingRemove : this.pendingInstall;
                    pendingList.Remove(voice);
                }

                UpdateControls();
            }
        }

        /// <summary>
        /// The folder path is rebuilt as Name_VoiceType, as installVoice created it.
        /// </summary>
        private async void removeBtn_Click(object sender, EventArgs e)
        {
            var dr = MessageBox.Show(Translator._n("Do you want to proceed with this action? {0} voice will be removed from your computer.", "Do you want to proceed with this action? {0} voices will be removed from your computer.", pendingRemove.Count, pendingRemove.Count), Translator._("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                foreach (var voice in pendingRemove.ToList())
                {
                    Directory.Delete($"{installationDirectory}\\{voice.Name}_{voice.VoiceType}", true);
                    pendingRemove.Remove(voice);
                    installedVoices.Remove(voice);
                    voice.Installed = false;
                }
                if (pendingRemove.Count == 0)
                {
                    UpdateControls();
                }
                await refreshVoicesList();

                MessageBox.Show(Translator._("All selected voices were removed from computer"), Translator._("Success"));
            }
        }

        /// <summary>
        /// Raised after the change, so a ticked item adds its voice to pendingRemove if installed,
        /// otherwise to pendingInstall.
        /// </summary>
        private void voicesLv_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (voicesLoaded)
            {
                if (!e.Item.Checked)
                    return;
                var voice = (Voice)e.Item.Tag;
                var pendingOperation = voice.Installed ? pendingRemove : pendingInstall;
                pendingOperation.Add(voice);

                UpdateControls();
            }
        }

        /// <summary>
        /// Only a close by the user asks QuitApp; Application.Exit closes the form again with a
        /// different reason, so that pass is not asked again.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!this.QuitApp())
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
