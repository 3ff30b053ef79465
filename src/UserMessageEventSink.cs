using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.ComponentModel;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions;

namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
	/// <summary>
	/// Event sink used to forward user messages from the remote host to the remote client in the most generic possible sense.
	/// </summary>
	[Browsable(true),Category("Advanced Remote Messaging")]
	public class UserMessageEventSink : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// The sink derives from MarshalByRefObject so that the engine calls OnUserMessage back in
		/// this process through the proxy.
		/// </summary>
		private ITestEngine mTestEngine = null;
		private bool mDisposed = false;
		private CustomUserMessageEventHandler mCustomHandler = null;
		public CustomUserMessageEventHandler CustomHandler
		{
			get {return mCustomHandler;}
			set {mCustomHandler = value;}
		}

		private string mAppName = "";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="testEngine"></param>
        /// <param name="appName"></param>
		public UserMessageEventSink(ITestEngine testEngine, string appName)
		{
			mTestEngine = testEngine;
			mAppName = appName;

			try
			{
				// Subscribing sends a reference to this sink over the channel, so an unreachable
				// engine fails here with a SocketException (under Mono, a RemotingException).
				mTestEngine.userMessageEvent += new UserMessageEventHandler(OnUserMessage);
			}
			catch(SocketException)
			{
				// An unreachable engine is reported as TestEngineNotFoundException instead of the
				// raw socket error.
				throw new TestEngineNotFoundException();
			}
			catch(RemotingException)
			{
				throw new TestEngineNotFoundException();
			}
		}

		/// <summary>
		/// Disposable implementation.
		/// </summary>
		public void Dispose()
		{
			if(!mDisposed)
			{
				try
				{
					// A new delegate for the same target and method equals the one added in the
					// constructor, so the earlier subscription is removed.
					mTestEngine.userMessageEvent -= new UserMessageEventHandler(this.OnUserMessage);
				}
				catch
				{
                    // Any failure while unsubscribing is rethrown as TestEngineNotFoundException,
                    // in which case mDisposed stays false.
                    throw new TestEngineNotFoundException();
				}
			}
			mDisposed = true;
		}

		/// <summary>
		/// Remote-called method that receives the user messages and handles them.  Proceeds to call the mTestEngine.ReceiveRemoteResponse() method.
		/// </summary>
		/// <param name="args"></param>
		public void OnUserMessage(UserMessageEventArgs args)
		{
			
			// With no custom handler, a modal MessageBox is shown in this process and the user's
			// choice becomes the response.
			if(this.CustomHandler == null)
				args.Response = MessageBox.Show(args.Message, args.Caption, args.Buttons, args.Icon, args.DefaultButton);
			else
				args.Response = this.CustomHandler(args);

			// The engine receives the response only after the dialog or handler returns, so a
			// long-blocking handler holds up the engine's prompt.
			mTestEngine.ReceiveRemoteResponse(args);
		}
	}
}
