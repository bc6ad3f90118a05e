using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace voiceManager {
    public class DownloadProgress: Form
    {
        /// <summary>
        /// Null until ResetCancellationToken is first called; reading CancellationToken or
        /// cancelling before that throws NullReferenceException.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel mainPanel;
        private Label lbInfo;
        private ProgressBar progressBar;
        private Button cancelBtn;

        public DownloadProgress()
        {
            InitializeComponent();
            InitializeLabels();
        }

        private void InitializeLabels()
        {
            lbInfo.Text = Translator._("Downloading voice");
            cancelBtn.Text = Translator._("Cancel");
            this.Text = Translator._("Downloading");
        }

        public CancellationToken CancellationToken
        {
            get { return cancellationTokenSource.Token; }
        }

        // Method to update progress
        public void UpdateProgress(string voiceName, string quality, int percent, string downloadedSize, string totalSize)
        {
            lbInfo.Text = Translator._("Downloading voice {0}_{1}, {2} of {3}", voiceName, quality, downloadedSize, totalSize);
            // Must stay within the bar's Minimum and Maximum (0 to 100 by default) or the setter
            // throws ArgumentOutOfRangeException.
            progressBar.Value = percent;
            Application.DoEvents();  // Needed to force the UI to refresh while running synchronously
        }

        private void CancelDownloads()
        {
            // Subscribers are notified before the token is cancelled, so they still see it
            // uncancelled.
            OnCancelClicked();
            cancellationTokenSource.Cancel();
            this.Hide();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            CancelDownloads();
        }

        public event EventHandler CancelClicked;

        protected virtual void OnCancelClicked()
        {
            CancelClicked?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// A cancelled source stays cancelled, so this must run before each new batch to get a
        /// fresh token.
        /// </summary>
        public void ResetCancellationToken()
        {
            // Dispose the current CancellationTokenSource if it exists
            cancellationTokenSource?.Dispose();

            // Create a new CancellationTokenSource and CancellationToken
            cancellationTokenSource = new CancellationTokenSource();
        }

        private void DownloadProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close asks for confirmation; closes from code or system shutdown go
            // through unchanged.
            if (e.CloseReason == CloseReason.UserClosing) // User clicked the close button (X)
            {

                DialogResult dialogResult = MessageBox.Show(
                    Translator._("Do you want to cancel downloads?"),
                    Translator._("Downloads in progress"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                );

                // If the user chooses 'No', cancel the form closing
                if (dialogResult != DialogResult.Yes)
                {
                    // User clicked "No", cancel the close operation
                    e.Cancel = true;
                }
                else
                {
                    // User clicked "Yes", run the cancellation code
                    e.Cancel = true;
                    // Closing is cancelled even on Yes, so the form is only hidden by
                    // CancelDownloads and stays reusable for later downloads.
                    CancelDownloads();  // Call the method for cleanup or cancellation
                }
            }
        }

        // Override the Dispose method to clean up the components
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }




        private void InitializeComponent()
        {
            this.mainPanel = new FlowLayoutPanel();
            this.lbInfo = new Label();
            this.progressBar = new ProgressBar();
            this.cancelBtn = new Button();

            this.mainPanel.SuspendLayout();
            this.SuspendLayout();

            // Add controls to the FlowLayoutPanel
            this.mainPanel.Controls.Add(this.lbInfo);
            this.mainPanel.Controls.Add(this.progressBar);
            this.mainPanel.Controls.Add(this.cancelBtn);

            // Set the FlowDirection to TopDown
            this.mainPanel.FlowDirection = FlowDirection.TopDown;

            // Configure FlowLayoutPanel (which will cover the full form)
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Dock = DockStyle.Fill; // Fill the form
            this.mainPanel.Padding = new Padding(10, 15, 10, 10);

            this.mainPanel.TabIndex = 0;

            // Configure lbInfo
            this.lbInfo.AutoSize = true;          // Rely on auto sizing
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(775, 50);  // Reasonable size for text
            this.lbInfo.TabIndex = 0;

            // Configure progressBar
            this.progressBar.Margin = new Padding(10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(755, 30);  // Reasonable size for progress bar
            this.progressBar.TabIndex = 1;

            // Configure cancelBtn
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(200, 30);  // Reasonable button size
            this.cancelBtn.Dock = DockStyle.Right;
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);

            // Configure the form itself (DownloadProgress)
            this.ClientSize = new Size(800, 160);  // Set reasonable starting form size
            this.Controls.Add(this.mainPanel);  // Add the layout panel to the form
            this.Name = "DownloadProgress";

            // Add the form closing event handler
            this.FormClosing += new FormClosingEventHandler(this.DownloadProgress_FormClosing);

            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
