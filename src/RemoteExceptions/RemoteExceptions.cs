namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions
{
	using System;
	using System.Runtime.Serialization;



	/// <summary>
	/// This exception is thrown when an exception defaults that does not have an assigned exception class.
	/// <code>Handle(RemoteException);</code>
	/// </summary>
	/// <remarks>
	/// This base class is used when no explicit subclass is assigned for a <see cref="RemoteException"/>.
	/// </remarks>
	[Serializable]
	public class RemoteException : Exception
	{
		/// <summary>
		/// Filled from mMyErrorCode by every constructor, so a subclass override decides the code
		/// that SCPIErrorMessage reports.
		/// </summary>
		private int mInternalErrorCode;
		/// <summary>
		/// Subclasses override this to supply their own code; the base class reports 0.
		/// </summary>
		protected virtual int mMyErrorCode
		{
			get{return 0;}
		}

		/// <summary>
		/// Calls a virtual member from a constructor, so an override runs before the subclass
		/// constructor body and must not depend on subclass fields.
		/// </summary>
		private void mSetErrorCode()
		{
			mInternalErrorCode = this.mMyErrorCode;
		}

		public RemoteException() : base(){mSetErrorCode();}
		/// <summary>
		/// The code is re-derived from the runtime type on deserialization rather than read from
		/// the stream, so it always matches the receiving side's class.
		/// </summary>
		protected RemoteException(SerializationInfo info, StreamingContext context) : base (info, context){mSetErrorCode();}
		public RemoteException(string message) : base(message){mSetErrorCode();}
		public RemoteException(string message, Exception innerException) : base (message, innerException){mSetErrorCode();}
		public string SCPIErrorMessage
		{
			// Formats the code and message as "code, message"; for example, code 0 with message
			// "x" gives "0, x".
			get{return mInternalErrorCode.ToString() + ", " + base.Message;}
		}
	}
    /// <summary>
    /// This exception is thrown when a user requests a remote file, but the file signal is bad.  This only applies to obtaining images on the remote system.
    /// </summary>
    [Serializable]
    public class InvalidSignalException : RemoteException
    {
        /// <summary>
        /// Sets no code of its own, so SCPIErrorMessage reports 0, the same as the base class.
        /// </summary>
        public InvalidSignalException()
            : base()
        {
        }
        protected InvalidSignalException(SerializationInfo info, StreamingContext context) : base (info, context){}
    }
	/// <summary>
	/// This exception is thrown when the remote test engine cannot be reached.
	/// </summary>
	[Serializable]
	public class TestEngineNotFoundException : RemoteException
	{
		public TestEngineNotFoundException() : base(){}
		protected TestEngineNotFoundException(SerializationInfo info, StreamingContext context) : base (info, context){}
	}

}
