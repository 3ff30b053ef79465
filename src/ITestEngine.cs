namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.IO;

	/// <summary>
	/// This enum describes the action a remote app is to take when a user connection is not found in the test system.
	/// </summary>
	public enum CustomPromptAction
	{
		/// <summary>
		/// Abort test execution.
		/// </summary>
		Abort,
		/// <summary>
		/// Treat the prompt as continue (clicking "Ok").
		/// </summary>
		AutoRespond,
		/// <summary>
		/// Send user messages to the computer running automation instead of displaying them on the scope.
		/// </summary>
		ConvertToRemoteUserMessage,
		/// <summary>
		/// Display the user messages on the scope.
		/// </summary>
		DisplayOnScope
	}

	/// <summary>
	/// This enum describes the action the TestEngine should take when a test is run for which a result already exists.
	/// </summary>
	public enum ExistingResultsAction
	{
		/// <summary>
		/// Add the new result to the existing results.
		/// </summary>
		Append,
		/// <summary>
		/// Discard the existing results and replace them with the new results. (This will affect only the tests run this session.)
		/// </summary>
		Replace
	}

	/// <summary>
	/// Used to display a custom user message to the remote user.
	/// </summary>
	[Browsable(true), Category("Advanced Remote Messaging")]
	public delegate DialogResult CustomUserMessageEventHandler(UserMessageEventArgs args);

	/// <summary>
	/// This is the primary interface provided to connecting Remote Clients.  It provides all of the system information
	/// and control required to drive automation tests.
	/// </summary>
	public interface ITestEngine
	{
		/// <summary>
		/// Returns the requested configuration, or null if the configuration was not found.
		/// </summary>
		/// <param name="configName">Name of the Configuration to request</param>
		/// <returns>The value of the configuration</returns>
		string GetConfig(string configName);

		/// <summary>
		/// Overrides the value of the desired configuration.
		/// </summary>
		/// <param name="configName">The name of the configuration to set</param>
		/// <param name="configValue">The new value of the configuration</param>
		void SetConfig(string configName, string configValue);

		/// <summary>
		/// The NumTrialsToRun property specifies the default number of trials for the TestEngine to
		/// run for each test. This may be overridden on a per-test basis.
		/// </summary>
		long NumTrialsToRun { get; set;}

		/// <summary>
		/// The RunSingleTest method causes the specified test to be run in the remote test system.
		/// </summary>
		/// <param name="ID">The ID (NOT the index) of the test to execute</param>		
		void RunSingleTest(int ID);

		/// <summary>
		/// This method runs a list of test IDs in the order specified.  Multiple trials for multiple tests are not
		/// currently supported.  Set the property NumTrialsToRun to the desired number of trials, and set
		/// the desired list of test IDs to this method.  This method will run all tests the desired number of trials,
		/// and return.
		/// <code>
		/// (C#)
		///   commaSeparatedTestIds = "1,2,3,4";
		///   TestEngine.NumTrialsToRun = 5;
		///   TestEngine.RunTestList(commaSeparatedTestIds);
		/// 
		/// (VB)
		///   commaSeparatedTestIds = "1,2,3,4"
		///   TestEngine.NumTrialsToRun = 5
		///   TestEngine.RunTestList(commaSeparatedTestIds)
		/// </code>
		/// </summary>
		/// <param name="commaSeparatedTestIds">List of test IDs (NOT indexes) separated by commas (no spaces)</param>
		void RunTestList(string commaSeparatedTestIds);

		/// <summary>
		/// TestEngine's Running status as a boolean
		/// </summary>
		bool Running { get; }

		/// <summary>
		/// Requests the TestEngine to stop testing after the specified test completes.
		/// </summary>
		void Stop();

		/// <summary>
		/// This property allows the remote application to control what action is taken when an AutomationException
		/// for no connection is thrown during a test.
		/// </summary>
		CustomPromptAction RemoteUserConnectionPromptAction{
			// Chooses how the engine reacts when a no-connection exception is raised during a test
			// run.
			get;set;
		}

		/// <summary>
		/// This property allows the remote application to control what action is taken when an AutomationException
		/// for a bad signal is thrown during a test.
		/// </summary>
		CustomPromptAction RemoteUserSignalCheckFailAction{
			// Chooses how the engine reacts when a bad-signal exception is raised during a test
			// run.
			get;set;
		}


		/// <summary>
		/// This property is set to true when custom user messages are not to be displayed.  It is false otherwise.
		/// </summary>
		bool SuppressUserMessages{
			// When true, messages are collected into SuppressedUserMessages instead of being
			// raised through userMessageEvent.
			get;
            // Set this before starting a run so that prompts raised during that run follow the
            // chosen behaviour.
            set;
		}

		/// <summary>
		/// This array of UserMessageEventArgs contains all user messages that have occurred since the call to RunTestList or RunSingleTest.
		/// On get, it returns the array and clears the list.
		/// </summary>
		UserMessageEventArgs[] SuppressedUserMessages{
			// Reading this clears the stored list, so a second read returns only messages raised
			// after the first; keep the returned array if it is needed again.
			get;
		}

		/// <summary>
		/// This returns the test results for all tests run in an XML format.
		/// </summary>
		string ResultsXML
		{
			// Covers every test run so far, and is shaped by ExistingResultsAction and by
			// ClearAllResults.
			get;
		}

		/// <summary>
		/// Returns a FileStream (self-closes with HTTP/1.1) pointer for the specified file. Intended for remotely downloading images
		/// that are displayed on the remote machine in the Remote Client app.
		/// </summary>
		System.IO.FileStream GetRemoteFile(string RemoteFilename);
			
		/// <summary>
		/// Used to determine what to do when new results are for tests that already have results in the Test System.
		/// </summary>
		ExistingResultsAction ExistingResultsAction
		{
			// Applies to results produced after it is set; results that are already stored are not
			// rewritten.
			get;set;
		}

		/// <summary>
		/// Worst result is the result in the History file that is closest to failing.
		/// </summary>
		/// <param name="TestID"></param>
		/// <returns></returns>
		MeasurementResult GetWorstResult(int TestID);

		/// <summary>
		/// Clears all test results.
		/// </summary>
		void ClearAllResults();

		/// <summary>
		/// Event triggered when user messages are requested. This typically occurs when a user runs a signal check and no connections are found,
		/// and also when there are no trials run for the sub-tests of the specified test.
		/// </summary>
		[Browsable(false)]
		event UserMessageEventHandler userMessageEvent;
		/// <summary>
		/// This API is called in-process by the Generic UserMessage event sink in the Remote Host module.
		/// </summary>
		/// <param name="args"></param>
		[Browsable(false)]
		void ReceiveRemoteResponse(UserMessageEventArgs args);

	}

	/// <summary>
	/// Used to specify a handler to process the event when the DisplayCustomMessage flag is enabled.
	/// </summary>
	[Browsable(false)]
	public delegate void UserMessageEventHandler(UserMessageEventArgs args);
}
