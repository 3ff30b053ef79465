using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions;
using Xunit;

namespace RemoteLib.Tests
{
	/// <summary>
	/// Each test starts the stand-in engine as its own process, as a user would, and kills it at its end.
	/// </summary>
	public class EngineTests : IDisposable
	{
		private Process mProcess;
		private ITestEngine mEngine;
		private List<string> mMessages = new List<string>();

		public EngineTests()
		{
			CallerChannel.Register();
			mProcess = Process.Start("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestEngine.exe") + "\"");
			// Polls until the engine's port accepts a connection: the 101st failed attempt, about
			// 10 seconds in, rethrows the SocketException.
			for(int i = 0; ; i++)
			{
				try
				{
					new TcpClient("localhost", 9944).Close();
					break;
				}
				catch(SocketException)
				{
					if(i == 100)
						throw;
					Thread.Sleep(100);
				}
			}
			mEngine = RemoteHelper.GetRemoteEngine("localhost");
		}

		public void Dispose()
		{
			mProcess.Kill();
			// Waits for the old engine to exit before the next test starts its own.
			mProcess.WaitForExit();
		}

		private UserMessageEventSink Subscribe(DialogResult answer)
		{
			UserMessageEventSink sink = new UserMessageEventSink(mEngine, "tests");
			sink.CustomHandler = args => { mMessages.Add(args.Message); return answer; };
			return sink;
		}

		[Fact]
		public void ConfigIsSetAndRead()
		{
			mEngine.SetConfig("Test1", "0.5");
			Assert.Equal("0.5", mEngine.GetConfig("Test1"));
			Assert.Null(mEngine.GetConfig("Test2"));
		}

		[Fact]
		public void RunTestListStoresEveryTrialAndGivesTheWorstResult()
		{
			mEngine.NumTrialsToRun = 2;
			mEngine.SetConfig("Test1", "0.5");
			mEngine.SetConfig("Test1Limit", "1");
			mEngine.SetConfig("Test2", "1.5");
			mEngine.SetConfig("Test2Limit", "1");
			mEngine.RunTestList("1,2");
			// Two trials for each of two tests give four results.
			Assert.Equal(4, Regex.Matches(mEngine.ResultsXML, "<Result ").Count);
			MeasurementResult worst = mEngine.GetWorstResult(2);
			// Both Test2 trials read 1.5 against a limit of 1, so the margin is (1 - 1.5) / 1 *
			// 100 = -50.
			Assert.False(worst.Passed);
			Assert.Equal(1.5, worst.ActualValue);
			Assert.Contains("ParameterName=\"Test2\" ActualValue=\"1.5\"", worst.ResultXML);
		}

		[Fact]
		public void RemoteFileIsReadAndAMissingOneIsAnInvalidSignal()
		{
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, new byte[] {1, 2, 3});
			byte[] buffer = new byte[4];
			using(FileStream stream = mEngine.GetRemoteFile(path))
				Assert.Equal(3, stream.Read(buffer, 0, 4));
			// Read asked for 4 bytes but the file holds 3, so the last byte stays 0.
			Assert.Equal(new byte[] {1, 2, 3, 0}, buffer);
			File.Delete(path);
			Assert.Throws<InvalidSignalException>(() => mEngine.GetRemoteFile(path));
		}

		[Fact]
		public void SinkHandsTheMessageAndTheAnswerOnUntilDisposed()
		{
			mEngine.SetConfig("Test2", "1");
			UserMessageEventSink sink = Subscribe(DialogResult.Cancel);
			// Test1 has no config, so its connection prompt reaches the sink, and the Cancel
			// answer ends the run before Test2 is measured.
			mEngine.RunTestList("1,2");
			Assert.Equal(new string[] {"No connection found for Test1."}, mMessages);
			Assert.Null(mEngine.GetWorstResult(2));
			sink.Dispose();
			// Test1 prompts again, but the disposed sink no longer receives it.
			mEngine.RunTestList("1");
			Assert.Single(mMessages);
		}

		[Fact]
		public void SuppressedMessagesAreKeptAndClearedOnRead()
		{
			UserMessageEventSink sink = Subscribe(DialogResult.OK);
			mEngine.SuppressUserMessages = true;
			mEngine.RunSingleTest(1);
			Assert.Empty(mMessages);
			Assert.Equal("No connection found for Test1.", mEngine.SuppressedUserMessages[0].Message);
			// Reading SuppressedUserMessages clears the list, so a second read is empty.
			Assert.Empty(mEngine.SuppressedUserMessages);
			sink.Dispose();
		}
	}
}
