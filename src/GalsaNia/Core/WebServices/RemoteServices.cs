/*
 * Creates numbered messages and sends them. QueueMessage posts postData as UTF-8 with the
 * message's content type, then gives the call either the reply text or the transport error.
 * BuildPostData must run first: otherwise postData is null and GetBytes throws.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace GalsaNia.Core.WebServices
{
	public interface IRemoteServices
	{
		string ServerUrl { get; }
		JsonDataConverter Converter { get; }
		WebMessage CreateMessage();
		void QueueMessage<T>(AsyncCall<T> call, WebMessage message);
	}

	public class RemoteServices : IRemoteServices
	{
		private int lastRequestId;

		public RemoteServices(string serverUrl)
		{
			ServerUrl = serverUrl;
			Converter = new JsonDataConverter();
		}

		public string ServerUrl { get; private set; }
		public JsonDataConverter Converter { get; private set; }

		public WebMessage CreateMessage()
		{
			// Ids count up per instance, so the first message gets 1.
			return new WebMessage() { requestId = ++lastRequestId };
		}

		public void QueueMessage<T>(AsyncCall<T> call, WebMessage message)
		{
			var www = new WWW(message.url, Encoding.UTF8.GetBytes(message.postData), new Dictionary<string, string> { { "Content-Type", message.contentType } });
			// The reply goes to exactly one of the two handlers, chosen by whether WWW reported an
			// error.
			if (www.error != null) {
				call.HandleError(new WebError() { message = www.error });
			} else {
				call.HandleResult(www.text);
			}
		}
	}

	public class JsonDataConverter
	{
		public T DeserializeObject<T>(string text)
		{
			return JsonConvert.DeserializeObject<T>(text);
		}
	}

	public class WebMessage
	{
		public int requestId;
		public string contentType;
		public string url;
		public object[] originalParameters;
		public WebMessagePostData currentPostData;
		public string postData;

		public void BuildPostData()
		{
			// Serializes method, id, source and params as the JSON body; if currentPostData is
			// null, the body is the text "null".
			postData = JsonConvert.SerializeObject(currentPostData);
		}
	}

	public class WebMessagePostData
	{
		public string method;
		public int id;
		public string source;
		public object[] @params;
	}

	public class WebError
	{
		public string message;
		public object[] data;
		public int code;
	}
}
