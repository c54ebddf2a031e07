using System;
using System.Collections.Generic;  // List
using System.IO;                   // directory
using System.Windows.Forms;
using System.Diagnostics;          // process handling
using System.ComponentModel;       // backgroundworker
 
 
namespace OpusDrop
{
	public partial class MainForm : Form
	{		
		private bool _GUILockedUp;
		private bool _KillEncodingProcess;
		private bool _ProcessWasSuccKilled;
		private List<EncodingGroup> _EncodingList;
		private string _WorkingOnThatFile;
		private string _DebugMessage;

		public MainForm()
		{
			InitializeComponent();
			
			InitalisiereBackgroundWorker();
			// RunWorkerCompleted has two handlers: theBackgroundWorker_Complete (attached in
			// InitalisiereBackgroundWorker) and UpdateStatusAtTheEnd.
			theBackgroundWorker.ProgressChanged   += UpdateStatus;
            theBackgroundWorker.RunWorkerCompleted += UpdateStatusAtTheEnd;
            
            // Init some global variables            
    		_GUILockedUp          = false;
    		_KillEncodingProcess  = false;
    		_ProcessWasSuccKilled = false;
    		_EncodingList     = new List<EncodingGroup>();
		}

		
		
		/// <summary>
		/// Reads the parameters from the GUI into the the EncodingParamterCollection,
		/// 
		/// returns null if program can't read some things. 
		/// </summary>
		private EncodingParamterCollection ReadParametersFromGUI() {		
			// if we found some bad values we won't do anything
			//
			if (_GUILockedUp)
				return null;
			
			// read all parameters
			EncodingParamterCollection myParameters = new EncodingParamterCollection();
			// Convert.ToInt32 can throw on bad text. Reaching this line depends on _GUILockedUp
			// being false, which the validators clear only after the number parsed and passed its
			// check. The designer defaults of 64 and 20 are valid.
			myParameters.Bitrate = System.Convert.ToInt32(this.textBox_Bitrate.Text);
			myParameters.DownMixToMono = this.checkBox_DownMixToMono.Checked;
			myParameters.OneStreamPerChannel = this.checkBox_OneMonoStreamPerChannel.Checked;
			myParameters.FramesizeInMiliseconds = System.Convert.ToInt32(this.textBox_Framesize.Text);
			// check which radio-buttons are pressed
			//
			if ( this.radioButton_Bitratehandling_CBR.Checked )
				myParameters.UseCBREncoding = true;
			if ( this.radioButton_Bitratehandling_CVBR.Checked )
				myParameters.UseCVBREncoding = true;
			if ( this.radioButton_Bitratehandling_VBR.Checked )
				myParameters.UseVBREncoding = true;
			//
			if ( this.radioButton_Optimization_Default.Checked )
				myParameters.Optimization_Default = true;
			if ( this.radioButton_Optimization_Music.Checked )
				myParameters.Optimization_Music = true;
			if ( this.radioButton_Optimization_Speech.Checked )
				myParameters.Optimization_Speech = true;
			//
			return myParameters;
			
		}
		
		void myDragEnter(object sender, DragEventArgs e)
		{
			// While the GUI is locked, Effect is left unset, so the drop is refused and the user
			// sees why.
			if (_GUILockedUp) {
				this.textBox_FilenameOfActiveFile.Text = "Can't encode with nonsense parameters";
				return;
			}
		    if (e.Data.GetDataPresent(DataFormats.FileDrop))
		         // show that "files" can be copied here
		         e.Effect = DragDropEffects.Copy;
		}
		
		void MainFormDragLeave(object sender, EventArgs e)
		{
		}
		
		void DragAndDrop(object sender, DragEventArgs e)
		{

		    if( e.Data.GetDataPresent(DataFormats.FileDrop) )
		    {
		    	// NOTE: Both the OpusDrop.exe and the opusenc.exe has to be in one directory
		    	//
		        String[] fileList = (String[]) e.Data.GetData(DataFormats.FileDrop); // fileList = array with all path+filename
		        // scann of all folders and sub-folders
		        List<string> LongListOfFiles = new List<string>() ;
		        for (int i = 0; i < fileList.Length; i++) {
		        	if ( Directory.Exists(fileList[i]) ) {
		        		ScanDirForAllFiles(ref LongListOfFiles,fileList[i]);
		        	} else {
		        		LongListOfFiles.Add(fileList[i]);
		        	}
		        }
		        // now i've found all files needed. i will drop anything except audiofiles
		        for (int i = 0; i < LongListOfFiles.Count; i++) {
		        	string myEx = Path.GetExtension(LongListOfFiles[i]);	// get extension of current element
		        	if ( ( ! String.Equals(".wav",myEx.ToLower())   ) && 
		        	     ( ! String.Equals(".opus",myEx.ToLower())  ) &&
		        	     ( ! String.Equals(".mp3",myEx.ToLower())  ) ) {
		        		LongListOfFiles.RemoveAt(i);
		        		i--;
		        	}
		        }
		        // Nothing usable was dropped. No jobs are queued and the worker is not started.
		        if ( LongListOfFiles.Count == 0) {
		        	return;
		        }
		        
		        // Each file gets its own parameter snapshot taken at drop time. Changing the GUI
		        // later does not affect files already queued.
		        //
		        // Here i will work with each element in the list of dropped files
		        // 

				// with the right parameters as well....
				foreach (string eFilename in LongListOfFiles)  {
					// 1. add a "new" File to the global EncodingList
					EncodingGroup myEncGroup = new EncodingGroup();
					// 2. Read in global parameters
					myEncGroup.UsedEncodingParameters = ReadParametersFromGUI();
					// 3. Set the filename into the "new" file
					myEncGroup.Filename = eFilename;
					// 4. put the "new-Things" into the encodinglist
					_EncodingList.Add(myEncGroup);
				}
				//
				UpdateJobList();
				//
		        // if the user drops an new filelist an the backgroundworker is encoding process etc. , just add the things, but don't restart the converter
			    if (theBackgroundWorker.IsBusy){
					if (! theBackgroundWorker.IsBusy) 						// if backgroundworker is not starting anything yet, then start it.
						theBackgroundWorker.RunWorkerAsync();
		        } else
					theBackgroundWorker.RunWorkerAsync();					// start the backgroundworker

		    }
		
		}
		
		List<string> ScanDirForAllFiles(ref List<string> myFileList, String DirectoryPath) {
			String[] FilesInThisSubDir = Directory.GetFiles(DirectoryPath);
			// add all files to the filelist...
			foreach(String eFilename in FilesInThisSubDir)
				myFileList.Add(eFilename);
			// go to the sub-directorys
			String[] SubDirs = Directory.GetDirectories(DirectoryPath);
			foreach(String eSubDir in SubDirs)
				ScanDirForAllFiles(ref myFileList,eSubDir);
			// return the list, when its done  
			return myFileList;
		}
			
        //***********************************************************************
        /// <summary>
        ///  This event is executed on the GUI thread, and it is fine to
        ///  update the GUI directly
        /// </summary>

        private void UpdateStatus(object sender, ProgressChangedEventArgs e)
        {
            this.textBox_FilenameOfActiveFile.Text = "encoding: " + Path.GetFileName(_WorkingOnThatFile);      // Show current file on textbox
            // Polling reports send "", which leaves the debug text as it is. Only the final report
            // of a process carries the command line and output, kept for the debug box's double-click.
            if (! String.Equals("",(string) e.UserState ) )
            	this.textBox_Debugger.Text = this._DebugMessage = (string) e.UserState;		// show some debug output (the command line of the encoder)
            UpdateJobList();										// show how many jobs are finished...
        }


        //***********************************************************************
        //
        private void UpdateStatusAtTheEnd(object sender, RunWorkerCompletedEventArgs e)
        {
        	UpdateJobList();
            this.textBox_FilenameOfActiveFile.Text = "Encoding finished";
            // files dropped after the worker's last look at the list are still waiting: start it again
            if ( e.Error == null && ! _KillEncodingProcess && CountJoblist()[2] > 0 )
            	theBackgroundWorker.RunWorkerAsync();

        }
             
        //***********************************************************************
        //
        private void UpdateStatusAfterAnErrorOccurred(object sender, RunWorkerCompletedEventArgs e)
        {
        	UpdateJobList();
            this.textBox_FilenameOfActiveFile.Text = "there seem to happened some kind of problem...";

        }        
        
                     
        //***********************************************************************
        //
		private int[] CountJoblist() {
			
			// Index 0 counts errors, 1 successes, and 2 entries still waiting. This matches the
			// "err/suc/pipe" label.
			int[] count_arr = new int[3];
			count_arr[0] = 0;		// ErroredFiles
			count_arr[1] = 0;		// Done files
			count_arr[2] = 0;		// remaining Files ➙ Data in Pipe ⇒ to be encoded
			
			int ListLength = _EncodingList.Count;
			if (ListLength == 0)    // empty list -> return all empty
				return count_arr;

			for (int ePos = 0; ePos < ListLength; ePos++) {
				// 1. test if encoding process was successfull
				if (_EncodingList[ePos].EncodedSuccessfully) {
					count_arr[1]++;
					continue;
				}
				if (_EncodingList[ePos].ErrorOnEncoding) {
					count_arr[0]++;
					continue;
				}
				// no success, and no error -> data is still in pipe to be converted...
				count_arr[2]++;
			}
			return count_arr;
		}
		
		private String GetListOfEncodingErrorFilenames() {
			// var to store filenames in
			String ErrorlistText = "Error on encoding this files:\r\n";

			int ListLength = _EncodingList.Count;
			// empty list -> return all empty
			if (ListLength == 0)
				return ErrorlistText;
			// for all elements
			for (int ePos = 0; ePos < ListLength; ePos++) {
				if (_EncodingList[ePos].ErrorOnEncoding) 
					ErrorlistText += _EncodingList[ePos].Filename + " - " + _EncodingList[ePos].ErrorMsg + "\r\n";
			}
			return ErrorlistText;
		}
		

		//***********************************************************************
		// Catch a closing event to check if Encoding process is running, or not.
		void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// no queue running, you are free ! :-)
			if (! this.theBackgroundWorker.IsBusy)
				return;
			
			//
			DialogResult myResult = MessageBox.Show("Konvertierung läuft noch - sind sie sicher, dass sie abbrechen wollen?\nConversion is still running - you really want to close the application?",this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if (myResult == DialogResult.No) {
				e.Cancel = true;
				return;
			}
			// close the opusenc.exe, we don't want it anymore
			_KillEncodingProcess = true;
			// Waits on the GUI thread until the worker sets this flag. It is set in the kill
			// branches of the two wait loops, after the running encoder or lame process has been
			// killed, and when the worker ends.
			while (!_ProcessWasSuccKilled) {
				System.Threading.Thread.Sleep(50);
			}
		}
		


		public void InitalisiereBackgroundWorker()
        {
            // Attach the event handlers to the BackgroundWorker object
            theBackgroundWorker.DoWork             += new DoWorkEventHandler(theBackgroundWorker_DoWork);
            theBackgroundWorker.ProgressChanged    += new ProgressChangedEventHandler(theBackgroundWorker_ProgressChanged);
            theBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(theBackgroundWorker_Complete);
            theBackgroundWorker.WorkerReportsProgress      = true;
            theBackgroundWorker.WorkerSupportsCancellation = true;
        }


        private void theBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;
            // now start the Encoding Process;
            if ( !StarteEncoding(worker,e ) ) {
            	return;
            }
            // finish the job, when done, or don't work no more!
            RunWorkerCompletedEventArgs teArgs = new RunWorkerCompletedEventArgs(sender,null,false);
            // Called directly on the worker thread with a null error, so the message box branch in
            // that handler does not run from here.
            theBackgroundWorker_Complete(sender,teArgs);
        }



		//***********************************************************************
		/// <summary>
		/// Start the converter-process...
		/// Source: BackgroundWorker
		/// Target: -
		/// </summary>
        private bool StarteEncoding(BackgroundWorker worker, DoWorkEventArgs e)
        {
         
			int ListLength = 0;
			_ProcessWasSuccKilled = false;
			// Runs in passes. ListLength is taken at the start of each pass, so files dropped
			// while a pass runs (the drop handler only appends) are picked up by the next pass.
			// The loop ends once a pass starts with no new entries.
			while ( ListLength < _EncodingList.Count ) {
				
				// runs as long as there is something to convert in the list...
				ListLength = _EncodingList.Count;

				// find file to encode. Don't use already encoded ones...
				int readpos=0;   // Create some var to store the next not-encoded file
				// Finds the first entry that has neither succeeded nor failed. If every entry is
				// finished, readpos stays 0 and the loop below walks the whole list.
				// EncodeFileViaCommandLineEncoder returns true at once for finished entries, so
				// nothing is re-encoded.
				for (int ePos = 0; ePos < ListLength; ePos++) {
					if ( ( ! _EncodingList[ePos].EncodedSuccessfully ) &&
					     ( ! _EncodingList[ePos].ErrorOnEncoding ) ){
						readpos = ePos;
						break;
					}
				}

				
				// for the remaining files: try to encode them.
				for (int ePos = readpos; ePos < ListLength; ePos++) {
					// if user want's to stop encoding immend: skip the remaining files...
					if (_KillEncodingProcess) {
						continue;
					}
					// if file can't be converted, store an error message
					if ( ! EncodeFileViaCommandLineEncoder(_EncodingList[ePos])  ) {
						
						if (String.Equals(_EncodingList[ePos].ErrorMsg,""))
							_EncodingList[ePos].ErrorMsg = "Allgemeiner Fehler bei Konvertierung";
						
					}
				}
			}
			_ProcessWasSuccKilled = true;		// no tool runs any more: a closing form may go on
			return true;

        }
        
        /// <summary>
        ///   on progress-changed (do not access the GUI from this function)
      	/// </summary>
        private void theBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        	
        }
        
        //
        private void theBackgroundWorker_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
          if(e.Error != null)	// fehler aufgetreten
            {
              MessageBox.Show( e.Error.Message );
            }
        }

		//
        private void theBackgroundWorker_Cancled(object sender, System.ComponentModel.CancelEventArgs e)
        {
			
        }
        
		/// <summary>
		/// Convert one Sound file to Opus (.opus), or decode an .opus file to .wav
		/// Source: EncodingGroup, contains the target-filename and the parameters that were used...
		/// Target: The File to encode (if not already encoded)
		/// Return: true if OpusEnc.exe returns its result as success...
		/// </summary>
		private bool EncodeFileViaCommandLineEncoder(EncodingGroup myEncGroup) {
			
			// 1. don't encode anything that still is encoded...
			if (myEncGroup.EncodedSuccessfully || myEncGroup.ErrorOnEncoding)
				return true;
			
			// 2. search some EncoderTools and test if they are present
			//
			//opusenc.exe - always
			//
            String OpusEncTool = Path.GetDirectoryName(Application.ExecutablePath) + "\\opusenc.exe";
			// Both opusenc.exe and opusdec.exe must sit beside the executable, whichever direction
			// the job runs. Otherwise the entry fails with this message.
			if ( ! File.Exists(OpusEncTool)  ) {
				myEncGroup.ErrorOnEncoding = true;
				myEncGroup.ErrorMsg = "opusenc.exe isn't located in the directory of OpusDrop.exe";
				return false;
			}
			//
			//opusdec.exe - always
			// 
            String OpusDecTool = Path.GetDirectoryName(Application.ExecutablePath) + "\\opusdec.exe";
			if ( ! File.Exists(OpusDecTool)  ) {
				myEncGroup.ErrorOnEncoding = true;
				myEncGroup.ErrorMsg = "opusdec.exe isn't located in the directory of OpusDrop.exe";
				return false;
			}
			//
			//lame.exe - only for mp3's
			//
            String LameEncTool = Path.GetDirectoryName(Application.ExecutablePath) + "\\lame.exe";
			if ( myEncGroup.IsMP3EncodingJob && ! File.Exists(LameEncTool)  ) {
				myEncGroup.ErrorOnEncoding = true;
				myEncGroup.ErrorMsg = "lame.exe isn't located in the directory of OpusDrop.exe";
				return false;
			}
			// 2.1
			// if its a MP3-Job: first encode mp3 to wav to use the opusenc thing later...
			//
			if ( myEncGroup.IsMP3EncodingJob ) 
				if ( ! DecodeMP3ToWavViaCommandLineEncoder(myEncGroup) ) {
					// DecodeMP3ToWavViaCommandLineEncoder can return false without setting the
					// error flag (its missing-output path), so the flag is set here.
					myEncGroup.ErrorOnEncoding = true;
					return false;
				}
			
			// 3. Read parameters to configure opusenc.exe
			//
			String myParameterString = myEncGroup.UsedEncodingParameters.PrintTheParametersToArgumentString;
			//
			// 4. get inputfilename ()
			//
			String InputFileName = "";
			if ( ! myEncGroup.IsMP3EncodingJob )
				InputFileName = myEncGroup.Filename;
			else
				InputFileName = myEncGroup.Filename + ".temp.wav";
			// store filename as _WorkingOnThatFile to show the current file in the textbox...
			_WorkingOnThatFile = InputFileName; // if its the mp3-Job: the intermediate-filename of the decoded wav-file will be shown...
			
			// 5. get output-file name
			//
			String myOutputFilenameWithFullPath = myEncGroup.GetOutputFilepath;
			
			
			// 5. call console-tool
			// -- if .opus was given as an filename: decode opus...
			ProcessStartInfo startInfo;
			// Encoding passes the GUI parameters to opusenc. Decoding calls opusdec with only the
			// input and output paths.
			if (myEncGroup.IsEncodingJob)                 /// encoding ..
				startInfo = new ProcessStartInfo(OpusEncTool," " + myParameterString + " \"" + InputFileName + "\" \"" + myOutputFilenameWithFullPath + "\"" );
			else            		                       /// decoding .opus into .wav
				startInfo = new ProcessStartInfo(OpusDecTool,"  \"" + InputFileName + "\" \"" + myOutputFilenameWithFullPath + "\"" );                   
			
           // hide console
           startInfo.UseShellExecute = false;
           startInfo.CreateNoWindow = true;
           startInfo.ErrorDialog = false;
           startInfo.RedirectStandardError = true;
           
            // refresh the status display
           theBackgroundWorker.ReportProgress(0,"");
           
            // start process
          Process myProcess = new Process();
          myProcess.StartInfo = startInfo;
          myProcess.EnableRaisingEvents = true;
          
          // get encoders output (See Microsoft documentation...)
          System.Text.StringBuilder outputBuilder = new System.Text.StringBuilder();
		  myProcess.ErrorDataReceived += 
		    new DataReceivedEventHandler
		    (
		        delegate(object sender, DataReceivedEventArgs e)
		        {
		            // Each stderr line is stored followed by "\n\r". The split below breaks on
		            // both characters, so the empty pieces between them never match a success
		            // line.
		            outputBuilder.Append(e.Data + "\n\r");
		        }
		    );
          

          // start the encoder
          Boolean result = myProcess.Start();
          
          // start BelowNormal priority
          myProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;          
          
          // get output of encoder
          myProcess.BeginErrorReadLine();
		  string myCommandText = "";
          
          if ( result ) {
          	// wait that process exits or killprocess happens
          	while ( ! myProcess.HasExited ) {
				// Polls every 500 ms. Each poll posts an empty status so the GUI refreshes the
				// file name and job counts without touching the debug text.
				this.theBackgroundWorker.ReportProgress(0,"");							// show progress
				//
				if (_KillEncodingProcess) {												// force to stop
    					// Kill first and wait for the tool to end, then set the flag the closing form
    					// waits on. Then drop the partial output file and mark the entry failed so it
    					// is not retried.
    					myProcess.Kill();
    					myProcess.WaitForExit();
    					_ProcessWasSuccKilled = true;
    					myProcess.Close();
    					File.Delete(myOutputFilenameWithFullPath);
    					myEncGroup.ErrorOnEncoding = true;
    					myEncGroup.ErrorMsg = "Process was killed during conversion...";
    					return false;
    			}
				System.Threading.Thread.Sleep(500);											// do intermitent things...
          	}
          	myProcess.WaitForExit();													// the whole stderr is in hand
          	myProcess.Close();
          	// show error messages on hte debug textarea
          	if ( myEncGroup.IsEncodingJob)
          		myCommandText = OpusEncTool + " " + myParameterString + " \"" + InputFileName + "\" \"" + myOutputFilenameWithFullPath + "\"" + "\r\n\r\n" + outputBuilder.ToString().Replace("\n","\r\n");
          	else
          		myCommandText = OpusDecTool + " " + myParameterString + " \"" + InputFileName + "\" \"" + myOutputFilenameWithFullPath + "\"" + "\r\n\r\n" + outputBuilder.ToString().Replace("\n","\r\n");    				
          	this.theBackgroundWorker.ReportProgress(0,myCommandText);
          	//
          } else {
          	myEncGroup.ErrorOnEncoding = true;
          	myEncGroup.ErrorMsg = "Couldn't start Job on File " + myEncGroup.Filename;
          	return false;
          }
          
          // as done: delete intermediate file...
          // delete temporary wav filename...
          if (myEncGroup.IsMP3EncodingJob) {
          	// The same path is built in DecodeMP3ToWavViaCommandLineEncoder for lame's output:
          	// output folder, output name without extension, plus ".mp3.temp.wav".
          	String WavIntermediateFile = Path.GetDirectoryName(myEncGroup.GetOutputFilepath) + "\\" + Path.GetFileNameWithoutExtension(myEncGroup.GetOutputFilepath) + ".mp3.temp.wav";
          	File.Delete(WavIntermediateFile);
          }
          
          // 6. get result....
          // success ?
          // any "Encoding complete" in outputBuilder ? 
          string[] lines = outputBuilder.ToString().Split("\n\n\r".ToCharArray());
          for (int i = 0; i < lines.Length; i++) {
          	// Success is judged only by this exact stderr line after trimming, and the output file
          	// must also exist. If no such line appears, the entry fails at the end of the method.
          	if ( (myEncGroup.IsEncodingJob) && (  String.Equals(lines[i].Trim()  , "Encoding complete" )) ) {
          		if ( File.Exists( myEncGroup.GetOutputFilepath ) ) {
          			myEncGroup.EncodedSuccessfully = true;
          		} else {
          			myEncGroup.ErrorOnEncoding = true;
          			myEncGroup.ErrorMsg = "Opus said, it's OK, but I couldn't find the output file...\r\n" + myCommandText;
          			return false;
          		}
          		return true;
          	}
          	// The decoder line is matched with a trailing period and is trimmed of spaces only.
          	if ( (myEncGroup.IsDecodingJob) && (  String.Equals(lines[i].Trim(" ".ToCharArray())  , "Decoding complete." )) ) {
          		if ( File.Exists( myEncGroup.GetOutputFilepath ) ) {
          			myEncGroup.EncodedSuccessfully = true;
          		} else {
          			myEncGroup.ErrorOnEncoding = true;
          			myEncGroup.ErrorMsg = "Opus said, it's OK, but I couldn't find the output file...\r\n" + myCommandText;
          			return false;
          		}
          		return true;
          	}
          }
          myEncGroup.ErrorOnEncoding = true;
          myEncGroup.ErrorMsg = "Couldn't find the success-message in the opus-output... do you use an new version of the Opus-Tools?\r\n" + myCommandText;
          return false;
		}
		
		bool DecodeMP3ToWavViaCommandLineEncoder(EncodingGroup myEncGroup) {
			// 1. start lame.exe...
			String LameEncTool = Path.GetDirectoryName(Application.ExecutablePath) + "\\lame.exe";
			// 2. Read parameters to configure lame.exe
			String myParameterString = "--decode --silent ";
			//
			// 3. get inputfilename (MP3)
			String InputFileName = myEncGroup.Filename;
			String OutPutfilename = Path.GetDirectoryName(myEncGroup.GetOutputFilepath) + "\\" + Path.GetFileNameWithoutExtension(myEncGroup.GetOutputFilepath) + ".mp3.temp.wav";
			//
			// 5. call console-tool
			ProcessStartInfo startInfo = new ProcessStartInfo(LameEncTool," " + myParameterString + " \"" + InputFileName + "\" \"" + OutPutfilename + "\"" );                   
			
			startInfo.UseShellExecute = false;
           	startInfo.CreateNoWindow = true;
            startInfo.ErrorDialog = false;
           	startInfo.RedirectStandardError = true;
           
            // refresh the status display
           theBackgroundWorker.ReportProgress(0,"");
           
            // start process
          Process myProcess = new Process();
          myProcess.StartInfo = startInfo;
          myProcess.EnableRaisingEvents = true;
          
          // get encoders output (See Microsoft documentation...)
          System.Text.StringBuilder outputBuilder = new System.Text.StringBuilder();
		  myProcess.ErrorDataReceived += 
		    new DataReceivedEventHandler
		    (
		        delegate(object sender, DataReceivedEventArgs e)
		        {
		            outputBuilder.Append(e.Data + "\n\r");
		        }
		    );
          

          // start the decoder
          Boolean result = myProcess.Start();

          
          // start BelowNormal priority
          myProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;          
          
          // get output of encoder
          myProcess.BeginErrorReadLine();
		  String myCommandText = "";
          
          if ( result ) {
          	// wait that process exits or killprocess happens
          	while ( ! myProcess.HasExited ) {
				this.theBackgroundWorker.ReportProgress(0,"");							// show progress
				//
				if (_KillEncodingProcess) {												// force to stop
    					myProcess.Kill();
    					myProcess.WaitForExit();
    					_ProcessWasSuccKilled = true;
    					myProcess.Close();
    					File.Delete(OutPutfilename);
    					myEncGroup.ErrorOnEncoding = true;
    					myEncGroup.ErrorMsg = "Process was killed during conversion...";
    					return false;
    			}
				System.Threading.Thread.Sleep(500);										// do intermitent things...
          	}
          	myProcess.WaitForExit();													// the whole stderr is in hand
          	myProcess.Close();
          	// show error messages on the debug textarea
          	myCommandText = LameEncTool + " " + myParameterString + " \"" + InputFileName + "\" \"" + OutPutfilename + "\"" + "\r\n\r\n" + outputBuilder.ToString().Replace("\n","\r\n");
          	this.theBackgroundWorker.ReportProgress(0,myCommandText);
          	//
          } else {
          	myEncGroup.ErrorOnEncoding = true;
         	myEncGroup.ErrorMsg = "Couldn't start MP3-Decoding Job on File " + myEncGroup.Filename;
          	return false;
          }
                     
          // Check i'a any wav-file present
          if ( File.Exists(OutPutfilename) )
          	return true;
          
          // The error flag is left to the caller. Here only the message is set, to the lame
          // command line and its stderr.
          myEncGroup.ErrorMsg = myCommandText;
          return false;
          
		}
		
		
		//***********************************************************************
		//
        private void UpdateJobList()
        {
        	int[] myCountedStuff = CountJoblist();
			// For example, 1 failed, 4 done and 2 waiting shows "1 / 4 / 2".
			this.textBox_JobCounter.Text = myCountedStuff[0].ToString() + " / " + myCountedStuff[1].ToString() + " / " + myCountedStuff[2].ToString();
        }
		
		// do a qa - check   ( logic AND for min-max values)
		private bool CheckIfTextboxsNumberIsWithinIntervall(TextBox myTB,int Minimum, int Maximum) {
			int myNumber = 0;
			try {
				myNumber = System.Convert.ToInt32(myTB.Text);
			}
			catch (Exception) {
					ColourTextboxToRed(myTB);							// colour the textbox red
					LockUpGUI(myTB);									// deactivate the rest of the GUI until user ...
					return false;
			}
			// Both bounds are inclusive. With 6..256, "6" and "256" pass and turn green, while
			// "257" turns yellow and locks the GUI.
			if ( ( myNumber < Minimum ) || ( Maximum < myNumber) ) {		// okay, it was numeric, but is it the designed size?
					ColourTextboxToYellow(myTB);
					LockUpGUI(myTB);
					return false;										// break check here....
			}
			
			// if anything went right, colour textbox lightgreen...
			ColourTextBoxToLightGreen(myTB);	
			UnlockGUI();
			return true;
		
		}
		
		//***********************************************************************
		//  test if the number in a graphical input box is one of the given values
		private bool CheckIfTextboxsNumberIsOneElementOfArray(TextBox myTB, int[] myElements) {
			int myNumber = 0;
			try {
				myNumber = System.Convert.ToInt32(myTB.Text);
			}
			catch (Exception) {
					ColourTextboxToRed(myTB);							// colour the textbox red
					LockUpGUI(myTB);									// deactivate the rest of the GUI until user ...
					return false;
			}
			foreach (int theElement in myElements) {
				// The value must equal one of the listed values exactly. For frame size, "30"
				// fails even though it lies inside the range.
				if( ( myNumber == theElement )) {		// okay, it was numeric, but is it the designed size?
					ColourTextBoxToLightGreen(myTB);
					UnlockGUI();
					return true;										// break check here....
				}
			}
			ColourTextboxToYellow(myTB);
			LockUpGUI(myTB);
			return false;
		
		}
		
		//
		private void ColourTextboxToRed(TextBox myTB) {
			myTB.BackColor =  System.Drawing.Color.Red;
		}
		
		private void ColourTextboxToYellow(TextBox myTB) {
			myTB.BackColor =  System.Drawing.Color.Yellow;
		}
		
		// Yes, things are ok...
		private void ColourTextBoxToLightGreen(TextBox myTB) {
			myTB.BackColor =  System.Drawing.Color.LightGreen;
		}
		//
		// Lock up the GUI so its not possible to encode until user fixed the problems...
		private void LockUpGUI(TextBox ThisTextBoxIsntLockedUp) {
			// Locking is idempotent. Only the offending text box stays enabled and gets focus, so
			// the user can correct it.
			if (_GUILockedUp)
				return;
			_GUILockedUp = true;
			this.textBox_Bitrate.Enabled           = false;
			
			this.textBox_Framesize.Enabled         = false;
			this.radioButton_Optimization_Default.Enabled = false;
			this.radioButton_Optimization_Music.Enabled   = false;
			this.radioButton_Optimization_Speech.Enabled  = false;
			
			this.radioButton_Bitratehandling_CBR.Enabled  = false;
			this.radioButton_Bitratehandling_CVBR.Enabled = false;
			this.radioButton_Bitratehandling_VBR.Enabled  = false;
			
			this.label_DropFiles.Enabled           = false;
			this.pictureBox_Opus.Enabled           = false;
			
			this.checkBox_DownMixToMono.Enabled              = false;
			this.checkBox_OneMonoStreamPerChannel.Enabled    = false;
			
			ThisTextBoxIsntLockedUp.Enabled        = true;
			ThisTextBoxIsntLockedUp.Focus();
			
		}
		
		
		/// <summary>
		/// Only the Default optimization button is re-enabled. Music and Speech remain disabled, as
		/// the designer created them.
		/// </summary>
		private void UnlockGUI() {
			if (! _GUILockedUp )
				return;
			_GUILockedUp = false;
			// unlock the rest of the GUI
			this.textBox_Bitrate.Enabled           = true;
			
			this.textBox_Framesize.Enabled         = true;
			this.radioButton_Optimization_Default.Enabled = true;
			
			this.radioButton_Bitratehandling_CBR.Enabled  = true;
			this.radioButton_Bitratehandling_CVBR.Enabled = true;
			this.radioButton_Bitratehandling_VBR.Enabled  = true;
			
			this.label_DropFiles.Enabled           = true;
			this.pictureBox_Opus.Enabled           = true;
			
			this.checkBox_DownMixToMono.Enabled              = true;
			this.checkBox_OneMonoStreamPerChannel.Enabled    = true;
				
		}
		
		//***********************************************************************
		//
		void TextBox_BitrateTextChanged(object sender, EventArgs e)
		{
			// check i's an number between 6 - 256 [kbit/s]
			CheckIfTextboxsNumberIsWithinIntervall(this.textBox_Bitrate, 6, 256);
		}
		
		//***********************************************************************
		//
		void TextBox_FramesizeTextChanged(object sender, EventArgs e)
		{
			// The only frame sizes accepted, in milliseconds.
			int[] myAllowedElements = {5,10,20,40,60};
			CheckIfTextboxsNumberIsOneElementOfArray(this.textBox_Framesize,myAllowedElements);
		}		

				
		void TextBox_DebuggerDoubleClick(object sender, EventArgs e)
		{
			this.textBox_Debugger.Text = "The Debugger is saying:\r\n" + this._DebugMessage;
		}
		
		//
		//
		void TextBox_JobCounterDoubleClick(object sender, EventArgs e)
		{
			// Double-clicking shows the error list only when at least one file has failed.
			if ( CountJoblist()[0] == 0 ) 
				return;
			UpdateJobList();
			this.textBox_Debugger.Text = GetListOfEncodingErrorFilenames( );
		}

		private delegate void UpdateGUI();
    }
}
