/*
 * Tests ParkService and UtilService calls against a test server by running them through Game.Run,
 * which returns the events raised while a call is asked and answered. Successful calls are checked
 * on their decoded answer or on the JSON-RPC request that was posted. Failure tests either queue a
 * bad request or pass raw answer strings straight to HandleResult, then check which events come
 * out and in what order.
 */
using System.Collections.Generic;
using System.Linq;
using GalsaNia.Core.WebServices;
using GalsaNia.Quatatia.Modules.Error;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Services;
using GalsaNia.Quatatia.User;
using GalsaNia.Quatatia.ValueObjects;
using GalsaNia.Quatatia.WebServices;
using GalsaNia.Quatatia.WebServices.DataTransfer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

public class ServerTests
{
	private readonly ParkService park = Game.Service<ParkService>();
	private readonly UtilService util = Game.Service<UtilService>();

	/// <summary>
	/// Fails unless the call raises exactly one event and that event is a T, so it only fits calls
	/// expected to succeed.
	/// </summary>
	private static T Answer<T>(AsyncCall<T> call, System.Action ask)
	{
		return Assert.IsType<T>(Assert.Single(Game.Run(call, ask)));
	}

	[Fact]
	public void CompleteParkComesWithEnclosuresFirst()
	{
		var answer = Answer(park.getCompleteParkOfUser, () => park.GetCompleteParkOfUser(4711));
		// Turns each package into a list of type names, so these asserts check both which objects
		// arrive in which package and their order inside it.
		var packages = answer.GetAllObjectsPackageWise().Select(package => package.Select(each => each.GetType().Name).ToList()).ToList();
		Assert.Equal(new[] { "VOEnclosure", "VOEnclosure" }, packages[0]);
		Assert.Equal(new[] { "VOBuilding", "VODecoration", "VOAnimal", "VOAnimal", "VOEnclosureObject", "VONpc" }, packages[1]);
		Assert.IsType<VOPark>(answer.park);
	}

	[Fact]
	public void PrototypesComeWithChecksumAndTemplates()
	{
		// Asking with checksum "proto-2" while the server holds "proto-3" gives a mismatch, so the
		// answer also carries the templates counted below.
		var answer = Answer(park.getGamePrototypes, () => park.GetGamePrototypes("proto-2"));
		Assert.False(answer.ChecksumMatches);
		Assert.Equal("proto-3", answer.Checksum);
		Assert.Equal(2, answer.buildings.Count);
		Assert.Single(answer.Npcs);
	}

	[Fact]
	public void BatchIsPostedWithItsParams()
	{
		var batch = new List<Dictionary<string, object>> { new Dictionary<string, object> { { "action", "build" }, { "x", 3 } } };
		Answer(park.executeBatch, () => park.ExecuteBatch(batch, "batch-1"));
		var posted = JObject.Parse(Game.Server.LastRequest);
		Assert.Equal("park.executeBatch", posted["source"] + "." + posted["method"]);
		// The params array is the batch, then 0, then the batch id. DeepEquals compares the whole
		// structure, so a change in order or value types breaks the test.
		Assert.True(JToken.DeepEquals(JArray.Parse("[[{'action':'build','x':3}],0,'batch-1']"), posted["params"]));
	}

	[Fact]
	public void SimulationSplitsHappinessAndEmployees()
	{
		var answer = Answer(park.getParkSimulation, park.GetParkSimulation);
		Assert.Equal(120, answer.visitors);
		// The five mood counts add up to the 120 visitors: 10 + 40 + 50 + 15 + 5 = 120.
		Assert.Equal(new[] { 10, 40, 50, 15, 5 }, new[] { answer.VeryHappyCount, answer.HappyCount, answer.NeutralCount, answer.SadCount, answer.AngryCount });
		Assert.Equal(2, answer.EmployeeData["cleaner"]);
	}

	[Fact]
	public void ForeignParkStateComesWithItsVisitors()
	{
		var answer = Answer(park.getParkState, () => park.GetParkState(9));
		Assert.Equal(9, answer.park_id);
		Assert.Equal(210, answer.visitors_current);
	}

	[Fact]
	public void GameConstantsRowMakesAnEntry()
	{
		var table = Answer(util.getGameConstantsTable, util.GetGameConstantsTable);
		// The entry is built from a single row of the constants table; First holds the value as a
		// long and Second holds its type name.
		var entry = new GameContantEntry(table["start_coins"]);
		Assert.Equal(1000L, entry.First);
		Assert.Equal("int", entry.Second);
	}

	[Fact]
	public void LocalizationComesByHashAndItsPartsFillLoca()
	{
		var answer = Answer(util.getLocalization, () => util.GetLocalization("loca-12", "en"));
		Assert.Equal("loca-12", answer.hash);
		Assert.Equal("Welcome to the zoo", answer.value);
		var part = Answer(util.getLocalizationPart, () => util.GetLocalizationPart(100, 0, null, "en"));
		Assert.Equal("Buy diamonds", part.Loca["payment_header"]);
		// Fetching the part is what fills Loca, so this lookup depends on the call above; the next
		// line shows that an unknown key comes back unchanged.
		Assert.Equal("Buy diamonds", Loca.Get("payment_header"));
		Assert.Equal("no_such_key", Loca.Get("no_such_key"));
	}

	[Fact]
	public void JsonRpcErrorReachesTheErrorEventAndTerminatesTheGame()
	{
		// A method name the server does not have makes it answer with JSON-RPC code -32601,
		// "method not found".
		var call = new UpJsonCall<GetLocalizationResponse>(util, "noSuchMethod");
		// The message is built, prepared and queued by hand, since no service method sends this
		// name.
		var events = Game.Run(call, () => {
			var message = util.RemoteServices.CreateMessage();
			call.PrepareMessage(message);
			util.RemoteServices.QueueMessage(call, message);
		});
		// Termination comes first and the WebError after it, as the only other event.
		var terminate = Assert.IsType<TerminateGameMessage>(events[0]);
		Assert.Equal(TerminateError.CriticalCommunicationFault, terminate.Reason);
		Assert.Equal(-32601, Assert.IsType<WebError>(Assert.Single(events.Skip(1))).code);
	}

	[Fact]
	public void UnreachableServerReachesTheErrorEvent()
	{
		// Points at port 1 on the loopback address, where the test expects the request to fail.
		var unreachable = new ParkService(new RemoteServices("http://127.0.0.1:1/"));
		var events = Game.Run(unreachable.getParkSimulation, unreachable.GetParkSimulation);
		Assert.IsType<TerminateGameMessage>(events[0]);
		Assert.NotNull(Assert.IsType<WebError>(Assert.Single(events.Skip(1))).message);
	}

	[Theory]
	[InlineData("<html>gateway timeout</html>")]
	[InlineData("null")]
	public void AnswerThatIsNotJsonRpcReachesTheErrorEvent(string answer)
	{
		// Neither an HTML page nor a bare null is a JSON-RPC object; only the last event is
		// checked.
		var events = Game.Run(park.getParkSimulation, () => park.getParkSimulation.HandleResult(answer));
		Assert.IsType<WebError>(events.Last());
	}

	[Fact]
	public void ExceptionInResultShowsTheGlobalError()
	{
		// An exception inside result without forceRestart shows the error and doesn't end the
		// game.
		var events = Game.Run(park.getParkSimulation, () => park.getParkSimulation.HandleResult("{'id':1,'result':{'exception':{'message':'no park'}}}"));
		Assert.StartsWith("Something went wrong:\n", Assert.IsType<ShowErrorMessage>(events[0]).Text);
		Assert.DoesNotContain(events, each => each is TerminateGameMessage);
	}

	[Fact]
	public void ExceptionWithForceRestartTerminatesTheGame()
	{
		// With forceRestart set, the same exception ends the game instead, and its message goes
		// into the terminate error.
		var events = Game.Run(park.getParkSimulation, () => park.getParkSimulation.HandleResult("{'id':1,'result':{'exception':{'message':'restart','forceRestart':true}}}"));
		Assert.Equal("restart", Assert.IsType<TerminateGameMessage>(events[0]).Error.message);
		Assert.DoesNotContain(events, each => each is ShowErrorMessage);
	}

	[Theory]
	[InlineData("{'id':1,'error':{'message':'exception in handler','code':-32000}}")]
	[InlineData("{'id':1,'result':null,'error':{'message':'exception in handler','code':-32000}}")]
	public void ErrorNamingAnExceptionReachesTheErrorEvent(string answer)
	{
		// Both forms, with and without "result": null, must reach the error event with code
		// -32000.
		var events = Game.Run(park.getParkSimulation, () => park.getParkSimulation.HandleResult(answer));
		Assert.Equal(-32000, Assert.IsType<WebError>(events.Last()).code);
	}

	[Theory]
	[InlineData("0", false)]
	[InlineData("null", false)]
	[InlineData("{'amount':20}", true)]
	public void XpReceivedIsNoneForZeroAndNull(string json, bool received)
	{
		// The converter gives null for 0 and for null, and an object for anything with an amount.
		Assert.Equal(received, JsonConvert.DeserializeObject<ReceivedXp>(json, new XpReceivedConverter()) != null);
	}
}
