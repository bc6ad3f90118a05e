namespace voiceManager
{
    partial class MainWindow
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.TableLayoutPanel();

            this.languagesLb = new System.Windows.Forms.Label();
            this.languagesCb = new System.Windows.Forms.ComboBox();
            this.qualityLb = new System.Windows.Forms.Label();
            this.qualityCb = new System.Windows.Forms.ComboBox();
            this.voicesLb = new System.Windows.Forms.Label();
            this.voicesLv = new System.Windows.Forms.ListView();
            this.voiceCol = new System.Windows.Forms.ColumnHeader();
            this.languageCol = new System.Windows.Forms.ColumnHeader();
            this.qualityCol = new System.Windows.Forms.ColumnHeader();
            this.sizeCol = new System.Windows.Forms.ColumnHeader();
            this.statusCol = new System.Windows.Forms.ColumnHeader();
            this.installBtn = new System.Windows.Forms.Button();
            this.installFromLocalBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.removeAllBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();

            this.mainPanel.SuspendLayout();
            this.SuspendLayout();

            this.mainPanel.ColumnCount = 4;
            this.mainPanel.RowCount = 5;
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.mainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9F));
            this.mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9F));
            this.mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9F));
            this.mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 64F));
            this.mainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 9F));
            this.mainPanel.Padding = new Padding(10, 10, 10, 10);
            this.mainPanel.Controls.Add(this.languagesLb, 0, 0);
            this.mainPanel.Controls.Add(this.languagesCb, 0, 1);
            this.mainPanel.Controls.Add(this.qualityLb, 1, 0);
            this.mainPanel.Controls.Add(this.qualityCb, 1, 1);
            this.mainPanel.Controls.Add(this.voicesLb, 0, 2);
            this.mainPanel.Controls.Add(this.voicesLv, 0, 3);
            this.mainPanel.Controls.Add(this.installBtn, 0, 4);
            this.mainPanel.Controls.Add(this.installFromLocalBtn, 2, 1);
            this.mainPanel.Controls.Add(this.removeBtn, 1, 4);
            this.mainPanel.Controls.Add(this.removeAllBtn, 2, 4);
            this.mainPanel.Controls.Add(this.closeBtn, 3, 4);

            this.mainPanel.SetColumnSpan(this.voicesLv, 4);
            this.mainPanel.SetColumnSpan(this.installFromLocalBtn, 2);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.TabIndex = 0;

            // 
            // languagesLb
            // 
            this.languagesLb.Name = "languagesLb";
            this.languagesLb.TabIndex = 0;
            this.languagesLb.Font = new Font("Calibri", 12, FontStyle.Bold);
            this.languagesLb.Size = new Size(200, 30);
            this.languagesLb.Dock = DockStyle.Left;


            // 
            // languagesCb
            // 
            this.languagesCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languagesCb.FormattingEnabled = true;
            this.languagesCb.Name = "languagesCb";
            this.languagesCb.Dock = DockStyle.Fill;
            this.languagesCb.TabIndex = 0;
            this.languagesCb.SelectedIndexChanged += this.onFilterSelectionChanged;
            // 
            // qualityLb
            // 
            this.qualityLb.Name = "qualityLb";
            this.qualityLb.Dock = DockStyle.Left;
            this.qualityLb.TabIndex = 1;
            this.qualityLb.Font = new Font("Calibri", 12, FontStyle.Bold);
            this.qualityLb.Size = new Size(200, 30);

            this.qualityCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qualityCb.FormattingEnabled = true;
            this.qualityCb.Name = "qualityCb";
            this.qualityCb.Dock = DockStyle.Fill;
            this.qualityCb.TabIndex = 1;
            this.qualityCb.SelectedIndexChanged += this.onFilterSelectionChanged;

            this.voicesLb.Name = "voicesLb";
            this.voicesLb.Dock = DockStyle.Left;
            this.voicesLb.TabIndex = 1;
            this.voicesLb.Font = new Font("Calibri", 12, FontStyle.Bold);
            this.voicesLb.Size = new Size(200, 30);

            this.voicesLv.CheckBoxes = true;
            this.voicesLv.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] {
                this.voiceCol,
                this.languageCol,
                this.qualityCol,
                this.sizeCol,
                 this.statusCol});
            this.voicesLv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.voicesLv.FullRowSelect = true;
            this.voicesLv.MultiSelect = false;
            this.voicesLv.Name = "voicesLv";
            this.voicesLv.Dock = DockStyle.Fill;
            this.voicesLv.TabIndex = 2;
            this.voicesLv.UseCompatibleStateImageBehavior = false;
            this.voicesLv.View = System.Windows.Forms.View.Details;
            this.voicesLv.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.voicesLv_ItemCheck);
            this.voicesLv.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.voicesLv_ItemChecked);
            // 
            // voiceCol
            // 
            this.voiceCol.Width = 300;
            // 
            // languageCol
            // 
            this.languageCol.Width = 300;
            // 
            // qualityCol
            // 
            this.qualityCol.Width = 300;
            // 
            // sizeCol
            // 
            this.sizeCol.Width = 300;
            // 
            // statusCol
            // 
            this.statusCol.Width = 300;
            // 
            // installBtn
            // 
            this.installBtn.Enabled = false;

            this.installBtn.Name = "installBtn";
            this.installBtn.Dock = DockStyle.Fill;
            this.installBtn.TabIndex = 3;
            this.installBtn.UseVisualStyleBackColor = true;
            this.installBtn.Click += new System.EventHandler(this.installBtn_Click);
            // 
            // installFromLocalBtn
            // 
            this.installFromLocalBtn.Name = "installFromLocalBtn";
            this.installFromLocalBtn.Dock = DockStyle.Fill;
            this.installFromLocalBtn.TabIndex = 4;
            this.installFromLocalBtn.UseVisualStyleBackColor = true;
            this.installFromLocalBtn.Click += new System.EventHandler(this.installFromLocalBtn_Click);
            // 
            // removeBtn
            // 
            this.removeBtn.Enabled = false;

            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Dock = DockStyle.Fill;
            this.removeBtn.TabIndex = 5;
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // removeAllBtn
            // 
            this.removeAllBtn.Enabled = false;
            this.removeAllBtn.Name = "removeAllBtn";
            this.removeAllBtn.Dock = DockStyle.Fill;
            this.removeAllBtn.TabIndex = 6;
            this.removeAllBtn.UseVisualStyleBackColor = true;
            this.removeAllBtn.Click += new System.EventHandler(this.removeAllBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Dock = DockStyle.Fill;
            this.closeBtn.TabIndex = 7;
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);

            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.mainPanel);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "MainWindow";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);

            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel mainPanel;
        private System.Windows.Forms.Label languagesLb;
        private System.Windows.Forms.ComboBox languagesCb;
        private System.Windows.Forms.Label qualityLb;
        private System.Windows.Forms.ComboBox qualityCb;
        private System.Windows.Forms.Label voicesLb;
        private System.Windows.Forms.ListView voicesLv;
        private System.Windows.Forms.Button installBtn;
        private System.Windows.Forms.Button installFromLocalBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button removeAllBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.ColumnHeader voiceCol;
        private System.Windows.Forms.ColumnHeader languageCol;
        private System.Windows.Forms.ColumnHeader qualityCol;
        private System.Windows.Forms.ColumnHeader sizeCol;
        private System.Windows.Forms.ColumnHeader statusCol;
    }
}
