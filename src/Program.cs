using System;
using System.Windows.Forms;
using System.IO;

namespace OpusDrop
{
	/// <summary>
	/// A fresh instance has every flag false and bitrate and frame size 0. No regime and no
	/// optimization is selected until a setter is called.
	/// </summary>
	public class EncodingParamterCollection
	{
		bool _Bitrateregime_VBR, _Bitrateregime_CVBR, _Bitrateregime_CBR;
		bool _DownmixToMono, _OneStreamPerChannel, _Optimization_Default, _Optimization_Speech, _Optimization_Musik;
		int _BitratePerSecond, _FrameSizeInMiliseconds;

		/// <summary>
		/// Initializes a new instance of the <see cref="OpusDrop.EncodingParamterCollection"/> class.
		/// Initially this class has no encoder settings arguments
		/// </summary>
		public EncodingParamterCollection ()
		{

		}

		/// <summary>
		/// To be used inside the option/help command-argument
		/// e.g. --speech --bitrate 128 --framesize 20 --cvbr --downmix-mono --uncoupled
		/// </summary>
		/// <value>The print the parameters to argument string.</value>
		public string PrintTheParametersToArgumentString {
			get {
				// Each flag appends its own token with a leading space, so the result starts with
				// a space and options never run together. The bitrate is always written, even when
				// it is 0, and so is the frame size. Example: speech, 64, 20 ms, CVBR gives
				// " --speech --bitrate 64  --framesize 20 --cvbr --ignorelength".
				string returnthis = "";

				// Default optimization adds no token, so with Optimization_Default set neither
				// --music nor --speech appears.
				if (_Optimization_Musik) returnthis += " --music";
				if (_Optimization_Speech) returnthis += " --speech";
				returnthis += " --bitrate " + _BitratePerSecond.ToString() + " ";
				returnthis += " --framesize " + _FrameSizeInMiliseconds.ToString();
				if (_Bitrateregime_CBR) returnthis += " --hard-cbr";
				if (_Bitrateregime_VBR) returnthis += " --vbr";
				if (_Bitrateregime_CVBR) returnthis += " --cvbr";
				if (_DownmixToMono) returnthis += " --downmix-mono";
				if (_OneStreamPerChannel) returnthis += " --uncoupled";

				// Always appended, whatever the other settings are.
				returnthis += " --ignorelength";
				
				return returnthis;
			}
		}

		/// <summary>
		/// Use the VBR encoding regime or not
		/// </summary>
		/// <value><c>true</c> if use VBR encoding; otherwise, <c>false</c>.</value>
		public bool UseVBREncoding {
			get { return _Bitrateregime_VBR; }
			set {
				// The three regime setters keep at most one of VBR, CBR and CVBR true. Passing
				// false throws, so a regime can only be replaced, never cleared.
				if (!value) { throw new ArgumentException ("Don't disable VBR, instead enable CBR or CVBR"); }
				
				_Bitrateregime_VBR = true;
				_Bitrateregime_CBR = false;
				_Bitrateregime_CVBR = false;
			}
		}

		/// <summary>
		/// Use the CBR encoding regime or not
		/// </summary>
		/// <value><c>true</c> if use CBR encoding; otherwise, <c>false</c>.</value>
		public bool UseCBREncoding {
			get { return _Bitrateregime_CBR; }
			set {
				if (!value) { throw new ArgumentException ("Don't disable CBR, instead enable VBR or CVBR");
				}

				_Bitrateregime_CBR = true;
				_Bitrateregime_VBR = false;
				_Bitrateregime_CVBR = false;
			}
		}

		/// <summary>
		/// Use the CVBR encoding regime or not
		/// </summary>
		/// <value><c>true</c> if use CVBR encoding; otherwise, <c>false</c>.</value>
		public bool UseCVBREncoding {
			get { return _Bitrateregime_CVBR; }
			set {
				if (!value) { throw new ArgumentException ("Don't disable CVBR, instead enable CBR or VBR");
				}

				_Bitrateregime_VBR = false;
				_Bitrateregime_CBR = false;
				_Bitrateregime_CVBR = true;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="OpusDrop.EncodingParamterCollection"/> down mix to mono.
		/// </summary>
		/// <value><c>true</c> if down mix to mono; otherwise, <c>false</c>.</value>
		public bool DownMixToMono {
			get { return _DownmixToMono; }
			set { _DownmixToMono = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="OpusDrop.EncodingParamterCollection"/> encodes each channel as its own stream.
		/// </summary>
		/// <value><c>true</c> if one stream per channel; otherwise, <c>false</c>.</value>
		public bool OneStreamPerChannel {
			get { return _OneStreamPerChannel; }
			set { _OneStreamPerChannel = value; }
		}

		/// <summary>
		/// For compatibility with normal audio files (slow nonlinear encoding) or register normal audio as the encoding goal
		/// </summary>
		/// <value><c>true</c> if optimization default; otherwise, <c>false</c>.</value>
		public bool Optimization_Default {
			get { return _Optimization_Default; }
			set { 
				// Like the regime flags, the three optimization flags are mutually exclusive and
				// can be switched but not turned off.
				if (!value) { throw new ArgumentException ("Don't disable an optimization, enable just another one");
				}
				_Optimization_Default = true;
				_Optimization_Speech = false;
				_Optimization_Musik = false;
			}
		}
		
		/// <summary>
		/// For optimizing the opus-encoding on big data amounts speach-alike
		/// </summary>
		/// <value><c>true</c> if optimization speech; otherwise, <c>false</c>.</value>
		public bool Optimization_Speech {
			get { return _Optimization_Speech; }
			set { 
				if (!value) { throw new ArgumentException ("Don't disable an optimization, enable just another one");
				}
				_Optimization_Default = false;
				_Optimization_Speech = true;
				_Optimization_Musik = false;
			}
		}

		public bool Optimization_Music {
			get { return _Optimization_Musik; }
			set { 
				if (!value) { throw new ArgumentException ("Don't disable an optimization, enable just another one");
				}
				_Optimization_Default = false;
				_Optimization_Speech = false;
				_Optimization_Musik = true;
			}
		}

		public int Bitrate {
			get { return _BitratePerSecond; }
			set { _BitratePerSecond = value; }
		}
		/// <summary>
		/// The maximum frame size, written into the argument string as --framesize.
		/// </summary>
		public int FramesizeInMiliseconds {
			get { return _FrameSizeInMiliseconds; }
			set { _FrameSizeInMiliseconds = value; }
		}
	}

	/// <summary>
	/// A group of two files that need to be encoded/decoded and how to do it
	/// </summary>
	public class EncodingGroup
	{
		EncodingParamterCollection _myCol;
		string _Filename, _ErrorMsg;
		bool _WasSuccessfullyEncoded, _GaveAnErrorDurringEncoding;
		bool _IsDecodingJob, _IsEncodingJob, _IsMP3EncodingJob;

		public EncodingGroup() {
			// Each group starts with its own empty parameter set, so groups never share settings
			// unless UsedEncodingParameters is assigned.
			_myCol = new EncodingParamterCollection ();
			_ErrorMsg = "";
			_Filename = "";
		}

		/// <summary>
		/// Gets or sets the filename of the input file
		/// </summary>
		/// <value>The filename.</value>
		public string Filename {
			get { return _Filename; }
			set { 
				// The name is stored before classification, so on an unknown extension the new
				// name stays set while all three job flags are cleared and the setter throws.
				_Filename = value;
				// check if is encoding job or decoding job
				if (string.Equals (Path.GetExtension (_Filename).ToLower (), ".wav")) {
					_IsDecodingJob = false;
					_IsEncodingJob = true;
					_IsMP3EncodingJob = false;
				} else {
					if (string.Equals (Path.GetExtension (_Filename).ToLower (), ".opus")) {
						_IsDecodingJob = true;
						_IsEncodingJob = false;
						_IsMP3EncodingJob = false;
					} else {
						if (string.Equals (Path.GetExtension (_Filename).ToLower (), ".mp3")) {
							_IsDecodingJob = false;
							_IsEncodingJob = true;
							_IsMP3EncodingJob = true;
						} else {
							// The flags are reset before throwing so a reused group is never left
							// claiming an earlier job type.
							_IsEncodingJob = false;
							_IsDecodingJob = false;
							_IsMP3EncodingJob = false;
							throw new ArgumentException ("Error on classifying " + _Filename + " wether it's a encoding or a decoding-job");
						}
					}
				}
			}
		}

		public string ErrorMsg {
			get { return _ErrorMsg; }
			set { _ErrorMsg = value; }
		}

		public bool IsEncodingJob {
			get { return _IsEncodingJob; }
		}

		public bool IsMP3EncodingJob {
			get { return _IsMP3EncodingJob; }
		}

		public bool IsDecodingJob {
			get { return _IsDecodingJob; }
		}
		public EncodingParamterCollection UsedEncodingParameters {
			get { return _myCol; }
			set { _myCol = value; }
		}
		public string GetOutputFilepath {
			get { 
				// The output sits next to the input with only the extension swapped. Example:
				// "C:\a\b.mp3" gives "C:\a\b.opus". An empty string is returned only when no job
				// type is set.
				if(_IsEncodingJob) return Path.ChangeExtension (_Filename, ".opus");
				if (_IsDecodingJob)	return Path.ChangeExtension (_Filename, ".wav");
				return "";
			}
		}
		
		/// <summary>
		/// The success flag and the error flag are set independently here; nothing in this class
		/// keeps them consistent with each other.
		/// </summary>
		public bool EncodedSuccessfully {
			get { return _WasSuccessfullyEncoded; }
			set { _WasSuccessfullyEncoded = value; }
		}
		public bool ErrorOnEncoding {
			get { return _GaveAnErrorDurringEncoding; }
			set { _GaveAnErrorDurringEncoding = value; }
		}
	}

	sealed class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main (string[] args)
		{
			Application.EnableVisualStyles ();
			Application.SetCompatibleTextRenderingDefault (false);
			Application.Run (new MainForm ());
		}
	}
}
