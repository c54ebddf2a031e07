namespace OpusDrop
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.TextBox textBox_Debugger;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox textBox_JobCounter;
		private System.ComponentModel.BackgroundWorker theBackgroundWorker;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.label_DropFiles = new System.Windows.Forms.Label();
			this.pictureBox_Opus = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Bitrate = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Framesize = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioButton_Bitratehandling_CBR = new System.Windows.Forms.RadioButton();
			this.radioButton_Bitratehandling_CVBR = new System.Windows.Forms.RadioButton();
			this.radioButton_Bitratehandling_VBR = new System.Windows.Forms.RadioButton();
			this.textBox_JobCounter = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_FilenameOfActiveFile = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.checkBox_OneMonoStreamPerChannel = new System.Windows.Forms.CheckBox();
			this.checkBox_DownMixToMono = new System.Windows.Forms.CheckBox();
			this.theBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.panel4 = new System.Windows.Forms.Panel();
			this.textBox_Debugger = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButton_Optimization_Default = new System.Windows.Forms.RadioButton();
			this.radioButton_Optimization_Speech = new System.Windows.Forms.RadioButton();
			this.radioButton_Optimization_Music = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Opus)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_DropFiles
			// 
			this.label_DropFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_DropFiles.Location = new System.Drawing.Point(1, 2);
			this.label_DropFiles.Name = "label_DropFiles";
			this.label_DropFiles.Size = new System.Drawing.Size(125, 91);
			this.label_DropFiles.TabIndex = 2;
			this.label_DropFiles.Text = "Drop .wav / .mp3";
			// 
			// pictureBox_Opus
			// 
			this.pictureBox_Opus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Opus.Image")));
			this.pictureBox_Opus.Location = new System.Drawing.Point(1, 22);
			this.pictureBox_Opus.Name = "pictureBox_Opus";
			this.pictureBox_Opus.Size = new System.Drawing.Size(125, 68);
			this.pictureBox_Opus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_Opus.TabIndex = 1;
			this.pictureBox_Opus.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 5;
			this.label2.Text = "Bitrate [kBit/s]:";
			// 
			// textBox_Bitrate
			// 
			this.textBox_Bitrate.BackColor = System.Drawing.Color.LightGreen;
			this.textBox_Bitrate.Location = new System.Drawing.Point(105, 3);
			this.textBox_Bitrate.Name = "textBox_Bitrate";
			this.textBox_Bitrate.Size = new System.Drawing.Size(42, 20);
			this.textBox_Bitrate.TabIndex = 10;
			this.textBox_Bitrate.Text = "64";
			this.textBox_Bitrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox_Bitrate.TextChanged += new System.EventHandler(this.TextBox_BitrateTextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "Max Framesize [ms]:";
			// 
			// textBox_Framesize
			// 
			this.textBox_Framesize.BackColor = System.Drawing.Color.LightGreen;
			this.textBox_Framesize.Location = new System.Drawing.Point(105, 24);
			this.textBox_Framesize.Name = "textBox_Framesize";
			this.textBox_Framesize.Size = new System.Drawing.Size(42, 20);
			this.textBox_Framesize.TabIndex = 11;
			this.textBox_Framesize.Text = "20";
			this.textBox_Framesize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox_Framesize.TextChanged += new System.EventHandler(this.TextBox_FramesizeTextChanged);
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.radioButton_Bitratehandling_CBR);
			this.panel2.Controls.Add(this.radioButton_Bitratehandling_CVBR);
			this.panel2.Controls.Add(this.radioButton_Bitratehandling_VBR);
			this.panel2.Location = new System.Drawing.Point(1, 122);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(145, 25);
			this.panel2.TabIndex = 10;
			// 
			// radioButton_Bitratehandling_CBR
			// 
			this.radioButton_Bitratehandling_CBR.Location = new System.Drawing.Point(100, 4);
			this.radioButton_Bitratehandling_CBR.Name = "radioButton_Bitratehandling_CBR";
			this.radioButton_Bitratehandling_CBR.Size = new System.Drawing.Size(48, 16);
			this.radioButton_Bitratehandling_CBR.TabIndex = 17;
			this.radioButton_Bitratehandling_CBR.Text = "CBR";
			this.radioButton_Bitratehandling_CBR.UseVisualStyleBackColor = true;
			// 
			// radioButton_Bitratehandling_CVBR
			// 
			this.radioButton_Bitratehandling_CVBR.Location = new System.Drawing.Point(48, 4);
			this.radioButton_Bitratehandling_CVBR.Name = "radioButton_Bitratehandling_CVBR";
			this.radioButton_Bitratehandling_CVBR.Size = new System.Drawing.Size(54, 16);
			this.radioButton_Bitratehandling_CVBR.TabIndex = 16;
			this.radioButton_Bitratehandling_CVBR.Text = "CVBR";
			this.radioButton_Bitratehandling_CVBR.UseVisualStyleBackColor = true;
			// 
			// radioButton_Bitratehandling_VBR
			// 
			this.radioButton_Bitratehandling_VBR.Checked = true;
			this.radioButton_Bitratehandling_VBR.Location = new System.Drawing.Point(3, 4);
			this.radioButton_Bitratehandling_VBR.Name = "radioButton_Bitratehandling_VBR";
			this.radioButton_Bitratehandling_VBR.Size = new System.Drawing.Size(51, 16);
			this.radioButton_Bitratehandling_VBR.TabIndex = 15;
			this.radioButton_Bitratehandling_VBR.TabStop = true;
			this.radioButton_Bitratehandling_VBR.Text = "VBR";
			this.radioButton_Bitratehandling_VBR.UseVisualStyleBackColor = true;
			// 
			// textBox_JobCounter
			// 
			this.textBox_JobCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
			this.textBox_JobCounter.ForeColor = System.Drawing.Color.Black;
			this.textBox_JobCounter.Location = new System.Drawing.Point(212, 125);
			this.textBox_JobCounter.Name = "textBox_JobCounter";
			this.textBox_JobCounter.ReadOnly = true;
			this.textBox_JobCounter.Size = new System.Drawing.Size(71, 18);
			this.textBox_JobCounter.TabIndex = 20;
			this.textBox_JobCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox_JobCounter.DoubleClick += new System.EventHandler(this.TextBox_JobCounterDoubleClick);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
			this.label5.Location = new System.Drawing.Point(149, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(67, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "err/suc/pipe:";
			// 
			// textBox_FilenameOfActiveFile
			// 
			this.textBox_FilenameOfActiveFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
			this.textBox_FilenameOfActiveFile.ForeColor = System.Drawing.Color.Black;
			this.textBox_FilenameOfActiveFile.Location = new System.Drawing.Point(1, 150);
			this.textBox_FilenameOfActiveFile.Name = "textBox_FilenameOfActiveFile";
			this.textBox_FilenameOfActiveFile.ReadOnly = true;
			this.textBox_FilenameOfActiveFile.Size = new System.Drawing.Size(282, 18);
			this.textBox_FilenameOfActiveFile.TabIndex = 21;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.checkBox_OneMonoStreamPerChannel);
			this.panel3.Controls.Add(this.checkBox_DownMixToMono);
			this.panel3.Location = new System.Drawing.Point(1, 95);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(282, 25);
			this.panel3.TabIndex = 13;
			// 
			// checkBox_OneMonoStreamPerChannel
			// 
			this.checkBox_OneMonoStreamPerChannel.Location = new System.Drawing.Point(111, 5);
			this.checkBox_OneMonoStreamPerChannel.Name = "checkBox_OneMonoStreamPerChannel";
			this.checkBox_OneMonoStreamPerChannel.Size = new System.Drawing.Size(175, 17);
			this.checkBox_OneMonoStreamPerChannel.TabIndex = 14;
			this.checkBox_OneMonoStreamPerChannel.Text = "one mono stream per channel";
			this.checkBox_OneMonoStreamPerChannel.UseVisualStyleBackColor = true;
			this.checkBox_OneMonoStreamPerChannel.Visible = false;
			// 
			// checkBox_DownMixToMono
			// 
			this.checkBox_DownMixToMono.Location = new System.Drawing.Point(2, 4);
			this.checkBox_DownMixToMono.Name = "checkBox_DownMixToMono";
			this.checkBox_DownMixToMono.Size = new System.Drawing.Size(114, 17);
			this.checkBox_DownMixToMono.TabIndex = 13;
			this.checkBox_DownMixToMono.Text = "downmix to mono";
			this.checkBox_DownMixToMono.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.label2);
			this.panel4.Controls.Add(this.textBox_Bitrate);
			this.panel4.Controls.Add(this.textBox_Framesize);
			this.panel4.Controls.Add(this.label3);
			this.panel4.Location = new System.Drawing.Point(132, 2);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(151, 48);
			this.panel4.TabIndex = 14;
			// 
			// textBox_Debugger
			// 
			this.textBox_Debugger.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
			this.textBox_Debugger.ForeColor = System.Drawing.Color.Black;
			this.textBox_Debugger.Location = new System.Drawing.Point(1, 172);
			this.textBox_Debugger.Multiline = true;
			this.textBox_Debugger.Name = "textBox_Debugger";
			this.textBox_Debugger.ReadOnly = true;
			this.textBox_Debugger.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Debugger.Size = new System.Drawing.Size(282, 112);
			this.textBox_Debugger.TabIndex = 22;
			this.textBox_Debugger.DoubleClick += new System.EventHandler(this.TextBox_DebuggerDoubleClick);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(5, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(78, 19);
			this.label4.TabIndex = 8;
			this.label4.Text = "Optimization";
			// 
			// radioButton_Optimization_Default
			// 
			this.radioButton_Optimization_Default.Checked = true;
			this.radioButton_Optimization_Default.Location = new System.Drawing.Point(89, 3);
			this.radioButton_Optimization_Default.Name = "radioButton_Optimization_Default";
			this.radioButton_Optimization_Default.Size = new System.Drawing.Size(61, 16);
			this.radioButton_Optimization_Default.TabIndex = 12;
			this.radioButton_Optimization_Default.TabStop = true;
			this.radioButton_Optimization_Default.Text = "Default";
			this.radioButton_Optimization_Default.UseVisualStyleBackColor = true;
			// 
			// radioButton_Optimization_Speech
			// 
			this.radioButton_Optimization_Speech.Enabled = false;
			this.radioButton_Optimization_Speech.Location = new System.Drawing.Point(5, 21);
			this.radioButton_Optimization_Speech.Name = "radioButton_Optimization_Speech";
			this.radioButton_Optimization_Speech.Size = new System.Drawing.Size(64, 16);
			this.radioButton_Optimization_Speech.TabIndex = 13;
			this.radioButton_Optimization_Speech.Text = "Speech";
			this.radioButton_Optimization_Speech.UseVisualStyleBackColor = true;
			// 
			// radioButton_Optimization_Music
			// 
			this.radioButton_Optimization_Music.Enabled = false;
			this.radioButton_Optimization_Music.Location = new System.Drawing.Point(89, 20);
			this.radioButton_Optimization_Music.Name = "radioButton_Optimization_Music";
			this.radioButton_Optimization_Music.Size = new System.Drawing.Size(55, 16);
			this.radioButton_Optimization_Music.TabIndex = 14;
			this.radioButton_Optimization_Music.Text = "Music";
			this.radioButton_Optimization_Music.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.radioButton_Optimization_Music);
			this.panel1.Controls.Add(this.radioButton_Optimization_Speech);
			this.panel1.Controls.Add(this.radioButton_Optimization_Default);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Location = new System.Drawing.Point(132, 52);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(151, 41);
			this.panel1.TabIndex = 9;
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(285, 287);
			this.Controls.Add(this.textBox_JobCounter);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pictureBox_Opus);
			this.Controls.Add(this.textBox_Debugger);
			this.Controls.Add(this.textBox_FilenameOfActiveFile);
			this.Controls.Add(this.label_DropFiles);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.panel4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(293, 314);
			this.MinimumSize = new System.Drawing.Size(293, 314);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "OpusDrop W2k-Edition 2019-08-06";
			this.DragLeave += new System.EventHandler(this.MainFormDragLeave);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragAndDrop);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.myDragEnter);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Opus)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_DropFiles;
		private System.Windows.Forms.PictureBox pictureBox_Opus;
		private System.Windows.Forms.RadioButton radioButton_Bitratehandling_VBR;
		private System.Windows.Forms.RadioButton radioButton_Bitratehandling_CVBR;
		private System.Windows.Forms.RadioButton radioButton_Bitratehandling_CBR;
		private System.Windows.Forms.CheckBox checkBox_OneMonoStreamPerChannel;
		private System.Windows.Forms.CheckBox checkBox_DownMixToMono;
		private System.Windows.Forms.RadioButton radioButton_Optimization_Music;
		private System.Windows.Forms.RadioButton radioButton_Optimization_Speech;
		private System.Windows.Forms.RadioButton radioButton_Optimization_Default;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox textBox_Framesize;
		private System.Windows.Forms.TextBox textBox_FilenameOfActiveFile;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Bitrate;
		private System.Windows.Forms.Label label2;
	}
}
