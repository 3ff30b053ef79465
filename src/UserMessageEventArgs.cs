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
	/// <summary>
	/// Serializable so the whole object is copied across the remoting boundary, including the
	/// Response filled in by the client.
	/// </summary>
	private string mMessage = null;
	private string mCaption = null;
	private MessageBoxButtons mMbb = 0x00;
	private MessageBoxIcon mMbi = 0x00;
	private MessageBoxDefaultButton mMbdb = 0x00;
	/// <summary>
	/// 0 is DialogResult.None, meaning no answer has been given yet.
	/// </summary>
	private	DialogResult mResponse = 0x00;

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
	/// Written by the client sink and read back by the engine through ReceiveRemoteResponse.
	/// </summary>
	[Browsable(false)]
	public DialogResult Response
	{
		get {return mResponse;}
		set {mResponse = value;}	
	}
}
}
