/*
 * On waking, builds the web services over one RemoteServices and registers them, together with a
 * new bus and the payment manager, in the ServiceLocator. It then attaches loggers to each call's
 * results and starts the first requests. Localization arrives in chunks, and each full chunk asks
 * for the next one.
 */
using System;
using System.Collections;
using System.Linq;
using GalsaNia.Core.Service;
using GalsaNia.Core.WebServices;
using GalsaNia.Quatatia.Payment;
using GalsaNia.Quatatia.Services;
using GalsaNia.Quatatia.WebServices;
using UnityEngine;

public class GameStart : MonoBehaviour
{
	private const int LocaChunkSize = 100;

	public int UserId;

	private void Awake()
	{
		// Read on waking, so the variable has to be set before the scene is activated.
		var remoting = new RemoteServices(Environment.GetEnvironmentVariable("GAME_SERVER_URL"));
		var parkService = new ParkService(remoting);
		var utilService = new UtilService(remoting);
		ServiceLocator.Instance.RegisterService<IMessageBus>(new MessageBus());
		ServiceLocator.Instance.RegisterService<IRemoteServices>(remoting);
		ServiceLocator.Instance.RegisterService(parkService);
		ServiceLocator.Instance.RegisterService(utilService);
		// UserId is read here, so it must be set before this object wakes.
		ServiceLocator.Instance.RegisterService<IPaymentManager>(new PaymentManager(parkService, UserId));

		utilService.getGameConstantsTable.OnResult += table =>
			Debug.Log("Game constants: " + string.Join(", ", table.Select(row => row.Key + " = " + string.Join(" ", row.Value))));
		int chunk = 0;
		utilService.getLocalizationPart.OnResult += part => {
			Loca.Add(part.Loca);
			Debug.Log("Localization part " + chunk + ": " + string.Join(", ", part.Loca.Cast<DictionaryEntry>().Select(entry => entry.Key + " = " + entry.Value)));
			// A full chunk may have a successor. Totals of 100, 100 and 37 entries request parts
			// 0, 1 and 2, then stop; a total divisible by 100 costs one extra request, whose
			// shorter answer ends the loop.
			if (part.Loca.Count == LocaChunkSize) {
				utilService.GetLocalizationPart(LocaChunkSize, ++chunk);
			}
		};
		parkService.getGamePrototypes.OnResult += prototypes =>
			Debug.Log("Prototypes " + prototypes.Checksum + ": " + prototypes.buildings.Count + " buildings, " + prototypes.decorations.Count + " decorations, " + prototypes.animals.Count + " animals, " + prototypes.enclosures.Count + " enclosures, " + prototypes.Npcs.Count + " NPCs");
		parkService.getCompleteParkOfUser.OnResult += park =>
			Debug.Log("Park of user " + UserId + ": " + string.Join(", then ", park.GetAllObjectsPackageWise().Select(package => package.Count() + " objects")));

		// Handlers are attached before the calls, so a reply handled during the call itself is not
		// missed.
		utilService.GetGameConstantsTable();
		utilService.GetLocalizationPart(LocaChunkSize, 0);
		parkService.GetGamePrototypes();
		parkService.GetCompleteParkOfUser(UserId);
	}
}
