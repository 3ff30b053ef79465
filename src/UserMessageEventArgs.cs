/*
 * Carries one message-box request from the test engine to a client and the client's answer back.
 * Being serializable, it is copied across the channel. Its display fields default to an OK button,
 * no icon and the first button as default.
 */
namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
using System;
using System.Windows.Forms;
using System.ComponentModel;

	/// <summary>
	/// Stores information about the UserMessage event fired from the TestEngine.
	/// </summary>
	[Serializable]
	[Browsable(true), Category("Advanced Remote Messaging")]
	public class UserMessageEventArgs
{
	private string mMessage = null;
	private string mCaption = null;
	private MessageBoxButtons mMbb = MessageBoxButtons.OK;
	private MessageBoxIcon mMbi = MessageBoxIcon.None;
	private MessageBoxDefaultButton mMbdb = MessageBoxDefaultButton.Button1;
	/// <summary>
	/// DialogResult.None means no answer has been given yet.
	/// </summary>
	private	DialogResult mResponse = DialogResult.None;

	public string Message
	{
		get{return mMessage;}
		[Browsable(false)]set{mMessage = value;}
	}

	public string Caption
	{
		get{return mCaption;}
		[Browsable(false)]set{mCaption = value;}	
	}

	public MessageBoxButtons Buttons
	{
		get{return mMbb;}
		[Browsable(false)]set{mMbb = value;}
	}

	public MessageBoxIcon Icon
	{
		get{return mMbi;}
		[Browsable(false)]set{mMbi = value;}	
	}

	public MessageBoxDefaultButton DefaultButton
	{
		get{return mMbdb;}
		[Browsable(false)]set{mMbdb = value;}
	}

	/// <summary>
	/// Set by whoever answers the message. UserMessageEventSink sets it from MessageBox.Show or its
	/// custom handler and then hands it back through ReceiveRemoteResponse.
	/// </summary>
	[Browsable(false)]
	public DialogResult Response
	{
		get {return mResponse;}
		set {mResponse = value;}	
	}
}
}
