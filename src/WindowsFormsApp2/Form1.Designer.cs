namespace WindowsFormsApp2
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.logBox1 = new System.Windows.Forms.TextBox();
            this.StartProcess1 = new System.Windows.Forms.Button();
            this.searchBox1 = new System.Windows.Forms.TextBox();
            this.ProcessWorker = new System.ComponentModel.BackgroundWorker();
            this.aboutButton = new System.Windows.Forms.Button();
            this.findNumber = new System.ComponentModel.BackgroundWorker();
            this.selectLogButton = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.NumberSIPAddress = new System.Windows.Forms.ColumnHeader();
            this.clearSearchButton = new System.Windows.Forms.Button();
            this.selectnum = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // logBox1
            // 
            this.logBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.logBox1.Location = new System.Drawing.Point(0, 0);
            this.logBox1.Margin = new System.Windows.Forms.Padding(1);
            this.logBox1.Multiline = true;
            this.logBox1.Name = "logBox1";
            this.logBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logBox1.Size = new System.Drawing.Size(783, 135);
            this.logBox1.TabIndex = 0;
            this.logBox1.WordWrap = false;
            this.logBox1.TextChanged += new System.EventHandler(this.logBox1_TextChanged);
            // 
            // StartProcess1
            // 
            this.StartProcess1.Location = new System.Drawing.Point(270, 146);
            this.StartProcess1.Margin = new System.Windows.Forms.Padding(1);
            this.StartProcess1.Name = "StartProcess1";
            this.StartProcess1.Size = new System.Drawing.Size(213, 24);
            this.StartProcess1.TabIndex = 1;
            this.StartProcess1.Text = "Start";
            this.StartProcess1.UseVisualStyleBackColor = true;
            this.StartProcess1.Click += new System.EventHandler(this.StartProcess1_Click);
            // 
            // searchBox1
            // 
            this.searchBox1.AcceptsReturn = true;
            this.searchBox1.Location = new System.Drawing.Point(519, 214);
            this.searchBox1.Margin = new System.Windows.Forms.Padding(1);
            this.searchBox1.Multiline = true;
            this.searchBox1.Name = "searchBox1";
            this.searchBox1.Size = new System.Drawing.Size(204, 300);
            this.searchBox1.TabIndex = 3;
            this.searchBox1.TextChanged += new System.EventHandler(this.searchBox1_TextChanged);
            // 
            // ProcessWorker
            // 
            this.ProcessWorker.WorkerReportsProgress = true;
            this.ProcessWorker.WorkerSupportsCancellation = true;
            this.ProcessWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ProcessWorker_DoWork);
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(685, 147);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(75, 23);
            this.aboutButton.TabIndex = 4;
            this.aboutButton.Text = "About";
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // findNumber
            // 
            this.findNumber.WorkerReportsProgress = true;
            this.findNumber.WorkerSupportsCancellation = true;
            this.findNumber.DoWork += new System.ComponentModel.DoWorkEventHandler(this.findNumber_DoWork);
            // 
            // selectLogButton
            // 
            this.selectLogButton.Location = new System.Drawing.Point(10, 146);
            this.selectLogButton.Margin = new System.Windows.Forms.Padding(1);
            this.selectLogButton.Name = "selectLogButton";
            this.selectLogButton.Size = new System.Drawing.Size(213, 24);
            this.selectLogButton.TabIndex = 6;
            this.selectLogButton.Text = "Select Logs";
            this.selectLogButton.UseVisualStyleBackColor = true;
            this.selectLogButton.Click += new System.EventHandler(this.button_SelectLogs);
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NumberSIPAddress});
            this.listView1.Location = new System.Drawing.Point(10, 199);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(399, 369);
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // NumberSIPAddress
            // 
            this.NumberSIPAddress.Text = "Number or Sip Address";
            this.NumberSIPAddress.Width = 442;
            // 
            // clearSearchButton
            // 
            this.clearSearchButton.Location = new System.Drawing.Point(438, 256);
            this.clearSearchButton.Name = "clearSearchButton";
            this.clearSearchButton.Size = new System.Drawing.Size(64, 23);
            this.clearSearchButton.TabIndex = 8;
            this.clearSearchButton.Text = "Clear";
            this.clearSearchButton.UseVisualStyleBackColor = true;
            this.clearSearchButton.Click += new System.EventHandler(this.clearSearchButton_Click);
            // 
            // selectnum
            // 
            this.selectnum.Location = new System.Drawing.Point(438, 199);
            this.selectnum.Name = "selectnum";
            this.selectnum.Size = new System.Drawing.Size(64, 51);
            this.selectnum.TabIndex = 9;
            this.selectnum.Text = "Select";
            this.selectnum.UseVisualStyleBackColor = true;
            this.selectnum.Click += new System.EventHandler(this.selectnum_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(546, 174);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(109, 13);
            this.textBox1.TabIndex = 11;
            this.textBox1.Text = "Search for numbers";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 580);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.selectnum);
            this.Controls.Add(this.clearSearchButton);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.selectLogButton);
            this.Controls.Add(this.aboutButton);
            this.Controls.Add(this.StartProcess1);
            this.Controls.Add(this.logBox1);
            this.Controls.Add(this.searchBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "Form1";
            this.Text = "Parse4rtmt v2";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox logBox1;
        private System.Windows.Forms.Button StartProcess1;
        private System.Windows.Forms.TextBox searchBox1;
        public System.ComponentModel.BackgroundWorker ProcessWorker;
        private System.Windows.Forms.Button aboutButton;
        public System.ComponentModel.BackgroundWorker findNumber;
        private System.Windows.Forms.Button selectLogButton;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader NumberSIPAddress;
        private System.Windows.Forms.Button clearSearchButton;
        private System.Windows.Forms.Button selectnum;
        private System.Windows.Forms.TextBox textBox1;
    }
}
