/*
 * Client for the remote util service, set up the same way as ParkService. Three UpJsonCall fields
 * are bound to getGameConstantsTable, getLocalization and getLocalizationPart. Each public method
 * creates a message, prepares it with its arguments and queues it.
 */
using GalsaNia.Core.WebServices;
using GalsaNia.Quatatia.WebServices.DataTransfer;

namespace GalsaNia.Quatatia.WebServices
{
	public class UtilService : BaseService
	{
		public UpJsonCall<GetGameConstantsTableResponse> getGameConstantsTable;
		public UpJsonCall<GetLocalizationResponse> getLocalization;
		/// <summary>
		/// The field is named after the part call and receives a GetLocalizationTableResponse.
		/// </summary>
		public UpJsonCall<GetLocalizationTableResponse> getLocalizationPart;
		
		public UtilService(IRemoteServices remoting) : base(remoting, "util")
		{
			getGameConstantsTable = new UpJsonCall<GetGameConstantsTableResponse>(this, "getGameConstantsTable");
			getLocalization = new UpJsonCall<GetLocalizationResponse>(this, "getLocalization");
			getLocalizationPart = new UpJsonCall<GetLocalizationTableResponse>(this, "getLocalizationPart");
		}
		
		public void GetGameConstantsTable() {
			var message = RemoteServices.CreateMessage();
			getGameConstantsTable.PrepareMessage(message);
			RemoteServices.QueueMessage(getGameConstantsTable, message);
		}
		
		/// <summary>
		/// The language defaults to an empty string and is always sent as the second parameter,
		/// after the hash.
		/// </summary>
		public void GetLocalization(string hash, string language = "") {
			var message = RemoteServices.CreateMessage();
			getLocalization.PrepareMessage(message,hash, language);
			RemoteServices.QueueMessage(getLocalization, message);
		}
		
		/// <summary>
		/// Parameters go out in this order: chunk size, next chunk, checksum, language. For
		/// example, (500, 2) sends 500, 2, null and an empty string.
		/// </summary>
		public void GetLocalizationPart(int chunkSize, int nextChunk, string checkSum = null, string language = "")
		{
			var message = RemoteServices.CreateMessage();
			getLocalizationPart.PrepareMessage(message,chunkSize,nextChunk,checkSum, language);
			RemoteServices.QueueMessage(getLocalizationPart, message);
		}
		
		
		
	}
}
