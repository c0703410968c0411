// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): the push-message events the game subscribes to.
// There is no push service here, so no registration token and no message ever arrive: nothing raises these events.
using System;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; set; }
	}

	public class FirebaseMessage
	{
		public string From { get; set; }
	}
}
