/*
 * Message types for the bus and the data they carry: a request to end the game with its cause and
 * web error, popups described by a notification type with buttons and data, a plain error text, a
 * signal that a premium payment succeeded, and an overlay toggle with its window mode. All are
 * read-only once built, except the popup text data, and each keeps its sender through Message.
 */
using System;
using GalsaNia.Core.Messages;
using GalsaNia.Core.WebServices;

namespace GalsaNia.Quatatia.Modules.Error
{
	public enum TerminateError
	{
		CriticalCommunicationFault
	}

	public class TerminateGameMessage : Message
	{
		public TerminateGameMessage(object sender, TerminateError reason, WebError error) : base(sender)
		{
			Reason = reason;
			Error = error;
		}

		public TerminateError Reason { get; private set; }
		public WebError Error { get; private set; }
	}
}

namespace GalsaNia.Quatatia.Modules.Notifications
{
	/// <summary>
	/// Data is untyped, so a receiver has to cast it to what the popup shows; the payment failure
	/// popup carries StandardNotificationData.
	/// </summary>
	public class NotificationConfig
	{
		public NotificationConfig(Type type, NotificationButton[] buttons, object data)
		{
			Type = type;
			Buttons = buttons;
			Data = data;
		}

		public Type Type { get; private set; }
		public NotificationButton[] Buttons { get; private set; }
		public object Data { get; private set; }
	}

	public class NotificationButton
	{
		public NotificationButton(string label)
		{
			Label = label;
		}

		public string Label { get; private set; }
	}

	// The popup window that shows a StandardNotificationData; its view is not part of these scripts.
	public class StandardNotification
	{
	}

	public class StandardNotificationData
	{
		public string Title { get; set; }
		public string Content { get; set; }
		public string Icon { get; set; }
	}
}

namespace GalsaNia.Quatatia.Modules.Notifications.Messages
{
	public class ShowErrorMessage : Message
	{
		public ShowErrorMessage(object sender, string text) : base(sender)
		{
			Text = text;
		}

		public string Text { get; private set; }
	}

	public class ShowPopupMessage : Message
	{
		public ShowPopupMessage(object sender, NotificationConfig config) : base(sender)
		{
			Config = config;
		}

		public NotificationConfig Config { get; private set; }
	}

	public class PremiumPaymentSucceededMessage : Message
	{
		public PremiumPaymentSucceededMessage(object sender) : base(sender)
		{
		}
	}
}

namespace GalsaNia.Quatatia.Modules.Navigator
{
	public enum WindowMode
	{
		FullyModal
	}
}

namespace GalsaNia.Quatatia.Modules.Navigator.Messages
{
	/// <summary>
	/// Closing the shop publishes this with Visible false and FullyModal, as the tests check.
	/// </summary>
	public class ToggleOverlayMessage : Message
	{
		public ToggleOverlayMessage(object sender, bool visible, WindowMode mode) : base(sender)
		{
			Visible = visible;
			Mode = mode;
		}

		public bool Visible { get; private set; }
		public WindowMode Mode { get; private set; }
	}
}
