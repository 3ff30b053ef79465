/*
 * Holds one test measurement result, of the kind returned by ITestEngine.GetWorstResult. The
 * constructor sets every field once, and the class exposes them only through getters.
 */
namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Marked serializable so that a result travels to a remote client by value instead of as a
	/// reference across the remoting channel.
	/// </summary>
	[Serializable]
	public class MeasurementResult
	{
		private int mTestID;
		private string mParameterName;
		private double mActualValue;
		private double mMargin;
		private bool mMarginApplicable;
		private bool mPassed;
		private string[] mImageFiles;
		private string mResultsXML;

		/// <summary>
		/// Returns the resultsXML string exactly as it was passed to the constructor.
		/// </summary>
		public string ResultXML
		{get{return this.mResultsXML;}}

		/// <summary>
		/// Every value must be supplied here because there are no setters, so the fields cannot be
		/// reassigned after construction.
		/// </summary>
		public MeasurementResult(	int testID, 
									string parameterName, 
									double actualValue, 
									double margin, 
									bool marginApplicable, 
									bool passed, 
									string[] ImageFiles,
									string resultsXML)
		{
			mTestID = testID;
			mParameterName = parameterName;
			mActualValue = actualValue;
			mMargin = margin;
			mMarginApplicable = marginApplicable;
			mPassed = passed;
			mImageFiles = ImageFiles;
			mResultsXML = resultsXML;
		}

		[Browsable(true), Category("Test Information")]
		public int TestID
		{get{return mTestID;}}

		[Browsable(true), Category("Test Information")]
		public string ParameterName
		{get{return mParameterName;}}

		[Browsable(true), Category("Results")]
		public double ActualValue
		{get{return mActualValue;}}

		[Browsable(true), Category("Results")]
		public string[] ImageFiles
		{get{return mImageFiles;}}

		[Browsable(true), Category("Results")]
		public double Margin
		{get{return mMargin;}}

		[Browsable(true), Category("Results")]
		public bool MarginApplicable
		{get{return mMarginApplicable;}}

		[Browsable(true), Category("Results")]	
		public bool Passed
		{get{return mPassed;}}
	}
}
