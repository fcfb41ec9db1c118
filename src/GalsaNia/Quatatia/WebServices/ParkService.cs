/*
 * Client for the remote park service. The constructor binds one UpJsonCall to each JSON-RPC method
 * name. Each public method then runs the same three steps: create a message from RemoteServices,
 * let the matching call fill in the URL and post data from the arguments, and queue the message
 * with that call. The call later parses the reply into its response type. Arguments are sent as
 * positional parameters, in the order they are passed to PrepareMessage.
 */
using System.Collections.Generic;
using GalsaNia.Core.WebServices;
using GalsaNia.Quatatia.WebServices.DataTransfer;
using GalsaNia.Quatatia.Payment;

namespace GalsaNia.Quatatia.WebServices
{
	public class ParkService : BaseService
	{
		public UpJsonCall<GetCompleteParkOfUserResponse> getCompleteParkOfUser;
		public UpJsonCall<GetGamePrototypesResponse> getGamePrototypes;
		public UpJsonCall<ExecuteBatchResponse> executeBatch;
		public UpJsonCall<GetParkSimulationResponse> getParkSimulation;
		
		/// <summary>
		/// The field is named getParkState, but it is bound to the server method
		/// getForeignParkState.
		/// </summary>
		public UpJsonCall<GetForeignParkStateResponse> getParkState;
		
		public ParkService(IRemoteServices remoting) : base(remoting, "park") {
			getCompleteParkOfUser = new UpJsonCall<GetCompleteParkOfUserResponse>(this, "getCompleteParkOfUser");
			getGamePrototypes = new UpJsonCall<GetGamePrototypesResponse>(this, "getGamePrototypes");
			executeBatch = new UpJsonCall<ExecuteBatchResponse>(this, "executeBatch");
			getParkSimulation = new UpJsonCall<GetParkSimulationResponse>(this, "getParkSimulation");
			getParkState = new UpJsonCall<GetForeignParkStateResponse>(this, "getForeignParkState");
		}
		
		public void GetCompleteParkOfUser(int userId) {
			var message = RemoteServices.CreateMessage();
			getCompleteParkOfUser.PrepareMessage(message, userId);
			RemoteServices.QueueMessage(getCompleteParkOfUser, message);
		}

		/// <summary>
		/// A null checksum is still sent, as a single null parameter.
		/// </summary>
		public void GetGamePrototypes(string checkSum = null) {
			var message = RemoteServices.CreateMessage();
			getGamePrototypes.PrepareMessage(message, checkSum);
			RemoteServices.QueueMessage(getGamePrototypes, message);
		}
		
		
		/// <summary>
		/// Sends three positional parameters: the batch entries, a fixed 0, and then the id.
		/// </summary>
		public void ExecuteBatch(List<Dictionary<string, object>> batchData, string id) {
			var message = RemoteServices.CreateMessage();
			executeBatch.PrepareMessage(message, batchData, 0, id);
			RemoteServices.QueueMessage(executeBatch, message);
		}

		/// <summary>
		/// Called with no arguments, so the post data carries an empty parameter array.
		/// </summary>
		public void GetParkSimulation() {
			var message = RemoteServices.CreateMessage();
			getParkSimulation.PrepareMessage(message);
			RemoteServices.QueueMessage(getParkSimulation, message);
		}
		
		public void GetParkState(int parkId) {
			var message = RemoteServices.CreateMessage();
			getParkState.PrepareMessage(message, parkId);
			RemoteServices.QueueMessage(getParkState, message);
		}
		
	}
}
