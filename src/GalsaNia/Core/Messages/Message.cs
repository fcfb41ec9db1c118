/*
 * Base of every message on the bus; it records only the object that sent it.
 */
namespace GalsaNia.Core.Messages
{
	public class Message
	{
		public Message(object sender)
		{
			Sender = sender;
		}

		public object Sender { get; private set; }
	}
}
