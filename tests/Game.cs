using System;
using System.Collections.Generic;
using GalsaNia.Core.Messages;
using GalsaNia.Core.Service;
using GalsaNia.Core.WebServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scene against the stand-in server, loaded once for all tests.
public static class Game
{
	public static readonly StandInServer Server = new StandInServer();
	public static readonly Scene Scene;
	private static List<object> events = new List<object>();

	static Game()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
		Environment.SetEnvironmentVariable("PAYMENT_URL", Server.Url);
		Scene = new Scene(4711);
		ServiceLocator.Instance.GetService<IMessageBus>().Subscribe<Message>(events.Add);
	}

	public static T Service<T>()
	{
		return ServiceLocator.Instance.GetService<T>();
	}

	// What the action published on the message bus, in order.
	public static List<object> Run(Action act)
	{
		events.Clear();
		act();
		return new List<object>(events);
	}

	// Results, errors and published messages of the call while the action runs, in order.
	public static List<object> Run<T>(AsyncCall<T> call, Action ask)
	{
		Action<T> result = answer => events.Add(answer);
		Action<WebError> error = events.Add;
		call.OnResult += result;
		call.OnError += error;
		try {
			return Run(ask);
		} finally {
			call.OnResult -= result;
			call.OnError -= error;
		}
	}
}
