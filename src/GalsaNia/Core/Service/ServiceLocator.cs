/*
 * A process-wide registry holds one service per type, and the bus hands each published message to
 * every subscriber whose type it matches.
 */
using System;
using System.Collections.Generic;
using GalsaNia.Core.Messages;

namespace GalsaNia.Core.Service
{
	public class ServiceLocator
	{
		public static readonly ServiceLocator Instance = new ServiceLocator();

		private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		public void RegisterService<T>(T service)
		{
			// Keyed by T as written at the call, so an interface must be named explicitly;
			// registering the same type again replaces the earlier service.
			services[typeof(T)] = service;
		}

		public T GetService<T>()
		{
			return (T)services[typeof(T)];
		}
	}

	public interface IMessageBus
	{
		void Publish(Message message);
		void Subscribe<T>(Action<T> handler) where T : Message;
	}

	public class MessageBus : IMessageBus
	{
		private readonly List<Action<Message>> handlers = new List<Action<Message>>();

		public void Publish(Message message)
		{
			// Copying the list lets a handler subscribe during delivery without breaking the loop.
			foreach (var handler in handlers.ToArray()) {
				handler(message);
			}
		}

		public void Subscribe<T>(Action<T> handler) where T : Message
		{
			handlers.Add(message => {
				if (message is T) {
					handler((T)message);
				}
			});
		}
	}
}
