// Stand-in for the instrument's test engine: it measures nothing, and takes the signal of test ID from config "Test<ID>".
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions;

namespace Stubs
{
	/// <summary>
	/// Stand-in for the instrument's test engine, published as "RemoteManager".
	/// </summary>
	public class TestEngine : MarshalByRefObject, ITestEngine
	{
		private Hashtable mConfigs = new Hashtable();
		private long mNumTrialsToRun = 1;
		private bool mRunning = false;
		private bool mStopRequested = false;
		private CustomPromptAction mConnectionPromptAction = CustomPromptAction.ConvertToRemoteUserMessage;
		private CustomPromptAction mSignalCheckFailAction = CustomPromptAction.ConvertToRemoteUserMessage;
		private bool mSuppressUserMessages = false;
		private ArrayList mSuppressedUserMessages = new ArrayList();
		private ExistingResultsAction mExistingResultsAction = ExistingResultsAction.Append;
		private ArrayList mResults = new ArrayList();
		private DialogResult mResponse = DialogResult.None;

		public event UserMessageEventHandler userMessageEvent;

		/// <summary>
		/// The engine never expires.
		/// </summary>
		public override object InitializeLifetimeService()
		{return null;}

		public string GetConfig(string configName)
		{return (string) mConfigs[configName];}

		public void SetConfig(string configName, string configValue)
		{mConfigs[configName] = configValue;}

		public long NumTrialsToRun
		{
			get{return mNumTrialsToRun;}
			set{mNumTrialsToRun = value;}
		}

		public void RunSingleTest(int ID)
		{RunTestList(ID.ToString());}

		public void RunTestList(string commaSeparatedTestIds)
		{
			mRunning = true;
			mStopRequested = false;
			mSuppressedUserMessages.Clear();
			try
			{
				foreach(string id in commaSeparatedTestIds.Split(','))
				{
					if(!RunTest(int.Parse(id)) || mStopRequested)
						break;
				}
			}
			finally
			{
				mRunning = false;
			}
		}

		/// <summary>
		/// Runs the trials of one test; returns false when a prompt ends the run.
		/// </summary>
		private bool RunTest(int id)
		{
			string name = "Test" + id;
			if(mExistingResultsAction == ExistingResultsAction.Replace)
			{
				for(int i = mResults.Count - 1; i >= 0; i--)
				{
					if(((MeasurementResult) mResults[i]).TestID == id)
						mResults.RemoveAt(i);
				}
			}
			for(long trial = 0; trial < mNumTrialsToRun; trial++)
			{
				string signal = GetConfig(name);
				double value;
				if(signal == null)
					return Prompt(mConnectionPromptAction, "No connection found for " + name + ".", "Connection Check");
				if(!double.TryParse(signal, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					return Prompt(mSignalCheckFailAction, "Signal check failed for " + name + ".", "Signal Check");
				mResults.Add(Measure(id, name, value));
			}
			return true;
		}

		/// <summary>
		/// One result of test id, with config "Test&lt;ID&gt;Limit" as its upper limit where set.
		/// </summary>
		private MeasurementResult Measure(int id, string name, double value)
		{
			string limitText = GetConfig(name + "Limit");
			bool marginApplicable = limitText != null;
			double margin = 0;
			bool passed = true;
			if(marginApplicable)
			{
				double limit = double.Parse(limitText, CultureInfo.InvariantCulture);
				margin = (limit - value) / limit * 100;
				passed = value <= limit;
			}
			string xml = String.Format(CultureInfo.InvariantCulture,
				"<Result TestID=\"{0}\" ParameterName=\"{1}\" ActualValue=\"{2}\" Margin=\"{3}\" MarginApplicable=\"{4}\" Passed=\"{5}\"/>",
				id, name, value, margin, marginApplicable, passed);
			return new MeasurementResult(id, name, value, margin, marginApplicable, passed, new string[0], xml);
		}

		/// <summary>
		/// Handles a prompt as action says; returns false when it ends the run.
		/// </summary>
		private bool Prompt(CustomPromptAction action, string message, string caption)
		{
			if(action == CustomPromptAction.Abort)
				return false;
			if(action == CustomPromptAction.DisplayOnScope)
				Console.WriteLine(caption + ": " + message);
			if(action != CustomPromptAction.ConvertToRemoteUserMessage)
				return true;
			UserMessageEventArgs args = new UserMessageEventArgs();
			args.Message = message;
			args.Caption = caption;
			args.Buttons = MessageBoxButtons.OKCancel;
			args.Icon = MessageBoxIcon.Warning;
			if(mSuppressUserMessages)
				mSuppressedUserMessages.Add(args);
			else if(userMessageEvent != null)
			{
				// Each sink hands its answer back through ReceiveRemoteResponse before the call returns.
				mResponse = DialogResult.None;
				userMessageEvent(args);
				return mResponse != DialogResult.Cancel;
			}
			return true;
		}

		public bool Running
		{get{return mRunning;}}

		public void Stop()
		{mStopRequested = true;}

		public CustomPromptAction RemoteUserConnectionPromptAction
		{
			get{return mConnectionPromptAction;}
			set{mConnectionPromptAction = value;}
		}

		public CustomPromptAction RemoteUserSignalCheckFailAction
		{
			get{return mSignalCheckFailAction;}
			set{mSignalCheckFailAction = value;}
		}

		public bool SuppressUserMessages
		{
			get{return mSuppressUserMessages;}
			set{mSuppressUserMessages = value;}
		}

		public UserMessageEventArgs[] SuppressedUserMessages
		{
			get
			{
				UserMessageEventArgs[] messages = (UserMessageEventArgs[]) mSuppressedUserMessages.ToArray(typeof(UserMessageEventArgs));
				mSuppressedUserMessages.Clear();
				return messages;
			}
		}

		public string ResultsXML
		{
			get
			{
				StringBuilder xml = new StringBuilder("<Results>");
				foreach(MeasurementResult result in mResults)
					xml.Append(result.ResultXML);
				return xml.Append("</Results>").ToString();
			}
		}

		public FileStream GetRemoteFile(string RemoteFilename)
		{
			if(!File.Exists(RemoteFilename))
				throw new InvalidSignalException();
			return new FileStream(RemoteFilename, FileMode.Open, FileAccess.Read);
		}

		public ExistingResultsAction ExistingResultsAction
		{
			get{return mExistingResultsAction;}
			set{mExistingResultsAction = value;}
		}

		/// <summary>
		/// The stored result of TestID with the least margin, or null when it has none.
		/// </summary>
		public MeasurementResult GetWorstResult(int TestID)
		{
			MeasurementResult worst = null;
			foreach(MeasurementResult result in mResults)
			{
				if(result.TestID == TestID && (worst == null || result.Margin < worst.Margin))
					worst = result;
			}
			return worst;
		}

		public void ClearAllResults()
		{mResults.Clear();}

		public void ReceiveRemoteResponse(UserMessageEventArgs args)
		{mResponse = args.Response;}
	}
}
