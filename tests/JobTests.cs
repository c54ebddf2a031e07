/*
 * Drives the main window end to end. Each test gets a fresh form and its own temporary folder,
 * writes sine-wave WAV files there, and feeds their paths to the form's private drag-and-drop and
 * double-click handlers through reflection. Encoding runs on a worker that posts its progress to
 * the test thread, so the tests pump the message loop until the status box shows the expected
 * text. They then check the job counter, the debug box and the files beside each input. The lame,
 * opusenc and opusinfo tools are started directly to make inputs or read outputs back. Tests run
 * one at a time, so that one test renaming lame.exe in the program folder cannot affect the
 * others.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpusDrop.Tests
{
	/// <summary>
	/// The jobs of the window, reached through its own event handlers, on audio made here.
	/// </summary>
	public class JobTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own uniquely named
		/// folder.
		/// </summary>
		readonly string myDir = Path.Combine(Path.GetTempPath(), "opusdrop-" + Guid.NewGuid().ToString("N"));
		readonly MainForm myForm;

		public JobTests()
		{
			Directory.CreateDirectory(myDir);
			// the worker reports to this thread, as it does to the GUI thread of the program
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			myForm = new MainForm();
		}

		public void Dispose()
		{
			myForm.Dispose();
			// The form is disposed before the folder is deleted, and the recursive delete also
			// removes every output the test produced.
			Directory.Delete(myDir, true);
		}

		// a stereo 48 kHz 16 bit sine of the given length
		string MakeWav(string name, int seconds)
		{
			string myPath = Path.Combine(myDir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(myPath));
			// One second is 48000 frames of 4 bytes each (2 channels of 2 bytes), which is 192000
			// bytes.
			byte[] oneSecond = new byte[48000 * 4];
			for (int i = 0; i < 48000; i++) {
				// A 440 Hz tone at amplitude 8000, well inside the 16 bit range of ±32767.
				short s = (short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / 48000));
				// The same sample goes to the left channel at offset i*4 and to the right channel
				// at i*4+2.
				BitConverter.GetBytes(s).CopyTo(oneSecond, i * 4);
				BitConverter.GetBytes(s).CopyTo(oneSecond, i * 4 + 2);
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(myPath))) {
				int size = oneSecond.Length * seconds;
				// The RIFF size covers everything after that field: "WAVE" (4 bytes), the fmt
				// header and body (8+16) and the data header (8), so 36 plus the samples; for 3 s
				// that is 36 + 576000 = 576036.
				w.Write("RIFF".ToCharArray()); w.Write(36 + size); w.Write("WAVEfmt ".ToCharArray());
				// The fmt body: length 16, PCM format 1, 2 channels, 48000 Hz, 192000 bytes per
				// second, 4-byte block align, 16 bits per sample.
				w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(48000); w.Write(48000 * 4); w.Write((short)4); w.Write((short)16);
				w.Write("data".ToCharArray()); w.Write(size);
				for (int i = 0; i < seconds; i++)
					w.Write(oneSecond);
			}
			return myPath;
		}

		static string Run(string tool, string arguments)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(tool, arguments);
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardError = true;
			using (Process myProcess = Process.Start(startInfo)) {
				// Standard output is read to its end before standard error, and the two are
				// returned joined, so callers can search either stream.
				string output = myProcess.StandardOutput.ReadToEnd() + myProcess.StandardError.ReadToEnd();
				myProcess.WaitForExit();
				return output;
			}
		}

		object Call(string handler, EventArgs e)
		{
			// The handler must be a non-public instance method of MainForm, and it is called with
			// the form itself as sender.
			return typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(myForm, new object[] { myForm, e });
		}

		Control Get(string name)
		{
			// Searches nested controls too and takes the first match; a missing name throws
			// instead of returning null.
			return myForm.Controls.Find(name, true)[0];
		}

		void Drop(params string[] paths)
		{
			// The drop carries the paths as a file list, and both the allowed and the current
			// effect are Copy.
			Call("DragAndDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		void WaitFor(string status)
		{
			// After 60 seconds the loop gives up, and the assertion below fails showing the last
			// status seen.
			DateTime until = DateTime.Now.AddSeconds(60);
			while (Get("textBox_FilenameOfActiveFile").Text != status && DateTime.Now < until) {
				// DoEvents runs the progress reports the worker has posted to this thread; without
				// it the status box would never change.
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.Equal(status, Get("textBox_FilenameOfActiveFile").Text);
		}

		void DropAndWait(params string[] paths)
		{
			Drop(paths);
			WaitFor("Encoding finished");
		}

		[Fact]
		public void Start_ShowsImageAndDefaults()
		{
			Assert.NotNull(((PictureBox)Get("pictureBox_Opus")).Image);
			Assert.NotNull(myForm.Icon);
			Assert.Equal("64", Get("textBox_Bitrate").Text);
			Assert.Equal("20", Get("textBox_Framesize").Text);
		}

		[Fact]
		public void Wav_BecomesOpusBesideIt()
		{
			string myWav = MakeWav("name.wav", 3);
			DropAndWait(myWav);
			Assert.True(File.Exists(Path.Combine(myDir, "name.opus")));
			// From these tests, the counter reads failed / converted / passed over, so one success
			// gives 0 / 1 / 0.
			Assert.Equal("0 / 1 / 0", Get("textBox_JobCounter").Text);
			Assert.Contains("opusenc.exe", Get("textBox_Debugger").Text);
			Assert.Contains("Encoding complete", Get("textBox_Debugger").Text);
		}

		[Fact]
		public void Settings_ReachTheEncoder()
		{
			string myWav = MakeWav("name.wav", 3);
			Get("textBox_Bitrate").Text = "96";
			Get("textBox_Framesize").Text = "40";
			((RadioButton)Get("radioButton_Bitratehandling_CBR")).Checked = true;
			((CheckBox)Get("checkBox_DownMixToMono")).Checked = true;
			DropAndWait(myWav);
			// The double space between the bitrate and framesize options matches the argument
			// string the parameter collection builds.
			Assert.Contains("--bitrate 96  --framesize 40 --hard-cbr --downmix-mono", Get("textBox_Debugger").Text);
			// opusinfo reads the written file back to confirm that mono and the 40 ms frames
			// really took effect.
			string myInfo = Run("opusinfo", "\"" + Path.Combine(myDir, "name.opus") + "\"");
			Assert.Contains("Channels: 1", myInfo);
			Assert.Contains("40.0ms (max)", myInfo);
		}

		[Fact]
		public void Mp3_BecomesOpus_TemporaryWavRemoved()
		{
			// The source WAV is deleted afterwards, so the Opus file can only come from the MP3
			// path.
			Run("lame", "--silent \"" + MakeWav("song.wav", 3) + "\" \"" + Path.Combine(myDir, "song.mp3") + "\"");
			File.Delete(Path.Combine(myDir, "song.wav"));
			DropAndWait(Path.Combine(myDir, "song.mp3"));
			Assert.Equal("0 / 1 / 0", Get("textBox_JobCounter").Text);
			Assert.True(File.Exists(Path.Combine(myDir, "song.opus")));
			// The intermediate WAV is named after the full input path plus ".temp.wav".
			Assert.False(File.Exists(Path.Combine(myDir, "song.mp3.temp.wav")));
		}

		[Fact]
		public void Opus_BecomesWav()
		{
			// Deleting the WAV first means a voice.wav found afterwards must have been decoded
			// from the Opus file.
			Run("opusenc", "\"" + MakeWav("voice.wav", 3) + "\" \"" + Path.Combine(myDir, "voice.opus") + "\"");
			File.Delete(Path.Combine(myDir, "voice.wav"));
			DropAndWait(Path.Combine(myDir, "voice.opus"));
			Assert.Equal("0 / 1 / 0", Get("textBox_JobCounter").Text);
			Assert.True(File.Exists(Path.Combine(myDir, "voice.wav")));
		}

		[Fact]
		public void Folders_AreScanned_OtherFilesIgnored()
		{
			MakeWav(Path.Combine("folder", "sub", "deep.wav"), 2);
			File.WriteAllText(Path.Combine(myDir, "folder", "notes.txt"), "not audio");
			Directory.CreateDirectory(Path.Combine(myDir, "empty"));
			File.WriteAllText(Path.Combine(myDir, "empty", "readme.txt"), "not audio");

			// A folder with only non-audio files starts no job, so Drop is used rather than
			// waiting, and both boxes stay empty.
			Drop(Path.Combine(myDir, "empty"));
			Assert.Equal("", Get("textBox_JobCounter").Text);
			Assert.Equal("", Get("textBox_FilenameOfActiveFile").Text);

			DropAndWait(Path.Combine(myDir, "folder"));
			Assert.Equal("0 / 1 / 0", Get("textBox_JobCounter").Text);
			Assert.True(File.Exists(Path.Combine(myDir, "folder", "sub", "deep.opus")));
		}

		[Fact]
		public void DropWhileConverting_JoinsTheQueue()
		{
			// 150 seconds of audio keeps the first job running while the second file is dropped.
			string myLong = MakeWav("long.wav", 150);
			string myShort = MakeWav("short.wav", 2);
			Drop(myLong);
			WaitFor("encoding: long.wav");
			Drop(myShort);
			WaitFor("Encoding finished");
			Assert.Equal("0 / 2 / 0", Get("textBox_JobCounter").Text);
			Assert.True(File.Exists(Path.Combine(myDir, "short.opus")));
		}

		[Fact]
		public void SettingsChecks_ColourAndLock()
		{
			TextBox myBitrate = (TextBox)Get("textBox_Bitrate");
			TextBox myFramesize = (TextBox)Get("textBox_Framesize");
			myBitrate.Text = "abc";
			Assert.Equal(System.Drawing.Color.Red, myBitrate.BackColor);
			Assert.False(myFramesize.Enabled);
			// The event starts with effect None, so only the handler can make it Copy.
			DragEventArgs myDrag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { MakeWav("name.wav", 1) }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
			Call("myDragEnter", myDrag);
			Assert.Equal(DragDropEffects.None, myDrag.Effect);
			Assert.Equal("Can't encode with nonsense parameters", Get("textBox_FilenameOfActiveFile").Text);

			// 257 is marked yellow and 256 green, so 256 is the highest accepted bitrate.
			myBitrate.Text = "257";
			Assert.Equal(System.Drawing.Color.Yellow, myBitrate.BackColor);
			myBitrate.Text = "256";
			Assert.Equal(System.Drawing.Color.LightGreen, myBitrate.BackColor);
			Assert.True(myFramesize.Enabled);

			// While the framesize is not accepted the bitrate box is locked, just as the bitrate
			// earlier locked the framesize; 30 is rejected and 60 accepted.
			myFramesize.Text = "30";
			Assert.Equal(System.Drawing.Color.Yellow, myFramesize.BackColor);
			Assert.False(myBitrate.Enabled);
			myFramesize.Text = "60";
			Assert.Equal(System.Drawing.Color.LightGreen, myFramesize.BackColor);
			Call("myDragEnter", myDrag);
			Assert.Equal(DragDropEffects.Copy, myDrag.Effect);
		}

		[Fact]
		public void ErrorList_NamesTheFileAndWhy()
		{
			// lame.exe is looked up beside the running executable, and the finally block puts it
			// back even when the drop fails.
			string myLame = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "lame.exe");
			File.Move(myLame, myLame + ".away");
			try {
				File.WriteAllText(Path.Combine(myDir, "song.mp3"), "no tool to decode it");
				DropAndWait(Path.Combine(myDir, "song.mp3"));
			} finally {
				File.Move(myLame + ".away", myLame);
			}
			Assert.Equal("1 / 0 / 0", Get("textBox_JobCounter").Text);
			Call("TextBox_JobCounterDoubleClick", EventArgs.Empty);
			// The whole text is compared, including the CRLF line ends and the reason given after
			// the path.
			Assert.Equal("Error on encoding this files:\r\n" + Path.Combine(myDir, "song.mp3") + " - lame.exe isn't located in the directory of OpusDrop.exe\r\n", Get("textBox_Debugger").Text);
		}

		[Fact]
		public void DebugBox_ShowsTheLastToolOutputAgain()
		{
			File.WriteAllText(Path.Combine(myDir, "broken.wav"), "not a wave");
			// The broken file comes first, so the last tool output belongs to name.wav.
			DropAndWait(Path.Combine(myDir, "broken.wav"), MakeWav("name.wav", 2));
			Assert.Equal("1 / 1 / 0", Get("textBox_JobCounter").Text);
			Call("TextBox_JobCounterDoubleClick", EventArgs.Empty);
			Assert.Contains("broken.wav - Couldn't find the success-message", Get("textBox_Debugger").Text);
			Call("TextBox_DebuggerDoubleClick", EventArgs.Empty);
			Assert.StartsWith("The Debugger is saying:\r\n", Get("textBox_Debugger").Text);
			Assert.Contains("name.opus\"", Get("textBox_Debugger").Text);
			Assert.Contains("Encoding complete", Get("textBox_Debugger").Text);
		}

		[Fact]
		public void Kill_DuringConversion_FailsTheFileAndRemovesItsOutput()
		{
			FieldInfo myKilled = typeof(MainForm).GetField("_ProcessWasSuccKilled", BindingFlags.NonPublic | BindingFlags.Instance);
			// 400 seconds leaves enough time to set the kill flag while the encoder is still
			// running.
			Drop(MakeWav("long.wav", 400));
			WaitFor("encoding: long.wav");
			typeof(MainForm).GetField("_KillEncodingProcess", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(myForm, true);
			WaitFor("Encoding finished");
			Assert.True((bool)myKilled.GetValue(myForm));
			Assert.Equal("1 / 0 / 0", Get("textBox_JobCounter").Text);
			// The partial output of the killed run is removed along with counting the file as
			// failed.
			Assert.False(File.Exists(Path.Combine(myDir, "long.opus")));
			Call("TextBox_JobCounterDoubleClick", EventArgs.Empty);
			Assert.Contains("long.wav - Process was killed during conversion...", Get("textBox_Debugger").Text);

			// the closing form came between two files: the worker runs no tool, and still lets it go on
			myKilled.SetValue(myForm, false);
			Get("textBox_FilenameOfActiveFile").Text = "";
			DropAndWait(MakeWav("next.wav", 1));
			Assert.True((bool)myKilled.GetValue(myForm));
			Assert.Equal("1 / 0 / 1", Get("textBox_JobCounter").Text);
		}
	}
}
