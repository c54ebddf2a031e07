/*
 * Checks the rules of two model classes without the window. The parameter collection keeps exactly
 * one rate mode and one optimization at a time, and it renders its settings as an opusenc argument
 * string. The job class sorts a file by its extension, ignoring case, and derives the output path
 * beside it.
 */
using System;
using Xunit;

namespace OpusDrop.Tests
{
	public class RuleTests
	{
		[Fact]
		public void RegimesAndOptimizations_OneAtATime_FalseThrows()
		{
			EncodingParamterCollection myCol = new EncodingParamterCollection();
			myCol.UseVBREncoding = true;
			myCol.UseCBREncoding = true;
			// Turning one mode on clears the others.
			Assert.True(myCol.UseCBREncoding);
			Assert.False(myCol.UseVBREncoding);
			myCol.UseCVBREncoding = true;
			Assert.False(myCol.UseCBREncoding);
			Assert.True(myCol.UseCVBREncoding);
			// A mode cannot be switched off directly; the only way out is to choose another.
			Assert.Throws<ArgumentException>(() => myCol.UseCVBREncoding = false);
			Assert.Throws<ArgumentException>(() => myCol.UseVBREncoding = false);
			Assert.Throws<ArgumentException>(() => myCol.UseCBREncoding = false);
			Assert.True(myCol.UseCVBREncoding);

			myCol.Optimization_Music = true;
			myCol.Optimization_Speech = true;
			Assert.False(myCol.Optimization_Music);
			myCol.Optimization_Default = true;
			Assert.False(myCol.Optimization_Speech);
			Assert.True(myCol.Optimization_Default);
			Assert.Throws<ArgumentException>(() => myCol.Optimization_Default = false);
			Assert.Throws<ArgumentException>(() => myCol.Optimization_Speech = false);
			Assert.Throws<ArgumentException>(() => myCol.Optimization_Music = false);
			Assert.True(myCol.Optimization_Default);
		}

		[Fact]
		public void ArgumentString_CarriesEverySetting()
		{
			EncodingParamterCollection myCol = new EncodingParamterCollection();
			// Even with nothing set, bitrate and framesize appear as 0 and --ignorelength comes
			// last.
			Assert.Equal(" --bitrate 0  --framesize 0 --ignorelength", myCol.PrintTheParametersToArgumentString);

			myCol.Optimization_Speech = true;
			myCol.Bitrate = 64;
			myCol.FramesizeInMiliseconds = 40;
			myCol.UseCVBREncoding = true;
			myCol.DownMixToMono = true;
			myCol.OneStreamPerChannel = true;
			// Flags follow a fixed order: optimization, bitrate, framesize, rate mode, downmix,
			// uncoupled, ignorelength.
			Assert.Equal(" --speech --bitrate 64  --framesize 40 --cvbr --downmix-mono --uncoupled --ignorelength", myCol.PrintTheParametersToArgumentString);

			myCol.Optimization_Music = true;
			myCol.UseCBREncoding = true;
			myCol.DownMixToMono = false;
			myCol.OneStreamPerChannel = false;
			Assert.Equal(" --music --bitrate 64  --framesize 40 --hard-cbr --ignorelength", myCol.PrintTheParametersToArgumentString);
			myCol.Optimization_Default = true;
			myCol.UseVBREncoding = true;
			// The default optimization adds no flag.
			Assert.Equal(" --bitrate 64  --framesize 40 --vbr --ignorelength", myCol.PrintTheParametersToArgumentString);
		}

		[Fact]
		public void Filename_ClassifiesByExtension_AndGivesTheOutputBesideIt()
		{
			EncodingGroup myEncGroup = new EncodingGroup();
			// Upper- or mixed-case extensions are still recognised.
			myEncGroup.Filename = "/a/b.WAV";
			Assert.True(myEncGroup.IsEncodingJob && !myEncGroup.IsMP3EncodingJob && !myEncGroup.IsDecodingJob);
			Assert.Equal("/a/b.opus", myEncGroup.GetOutputFilepath);

			myEncGroup.Filename = "/a/b.Mp3";
			Assert.True(myEncGroup.IsEncodingJob && myEncGroup.IsMP3EncodingJob && !myEncGroup.IsDecodingJob);
			Assert.Equal("/a/b.opus", myEncGroup.GetOutputFilepath);

			myEncGroup.Filename = "/a/b.c.opus";
			Assert.True(!myEncGroup.IsEncodingJob && !myEncGroup.IsMP3EncodingJob && myEncGroup.IsDecodingJob);
			// Only the last extension is replaced, so b.c.opus becomes b.c.wav.
			Assert.Equal("/a/b.c.wav", myEncGroup.GetOutputFilepath);

			Assert.Throws<ArgumentException>(() => myEncGroup.Filename = "/a/b.txt");
			// A rejected name is still stored, but it matches no job kind and yields an empty
			// output path.
			Assert.Equal("/a/b.txt", myEncGroup.Filename);
			Assert.False(myEncGroup.IsEncodingJob || myEncGroup.IsMP3EncodingJob || myEncGroup.IsDecodingJob);
			Assert.Equal("", myEncGroup.GetOutputFilepath);
		}
	}
}
