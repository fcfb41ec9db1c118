/*
 * JSON-RPC call wrapper built on AsyncCall<T>. PrepareMessage fills a WebMessage with the service
 * URL and a post body naming Method, the request id, the service name and the positional
 * parameters. When the reply text arrives, HandleResult first screens it for server exceptions,
 * then deserializes it as JsonRpcResponse<T> and fires either the result or an error. Every error
 * sent through FireError also publishes a TerminateGameMessage with CriticalCommunicationFault
 * before the base error handling runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalsaNia.Core.WebServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GalsaNia.Core.Messages;
using GalsaNia.Core.Service;
using GalsaNia.Quatatia.Modules.Error;
using GalsaNia.Quatatia.Modules.Notifications;
using GalsaNia.Quatatia.Modules.Notifications.Messages;
using GalsaNia.Quatatia.Services;
using GalsaNia.Quatatia.WebServices.DataTransfer;
using GalsaNia.Core.WebServices.JsonRPC;
using GalsaNia.Core.Utils;
using GalsaNia.Quatatia.Helper;
using GalsaNia.Core.Util;

namespace GalsaNia.Quatatia.WebServices
{
	public class UpJsonCall<T> :AsyncCall<T>
	{   
		private string Method;
		
		/// <summary>
		/// The base receives an empty string; the method name is kept here and travels in the post
		/// body instead.
		/// </summary>
		public UpJsonCall(BaseService service, string method) : base(service, string.Empty)
		{
			ContentType = "application/json; charset=utf-8";
			Method = method;
		}
		
		public override void HandleResult(string resultText)
		{
			// Logs at most the first 1000 characters: a 4000-character reply logs only its start,
			// while a 300-character reply logs in full.
			Logger.Log("[RPC:y]"+resultText.Substring(0, Math.Min(resultText.Length, 1000)), LogLevel.Debug);
			
			Logger.ResetTime();
			
			try {
				// When PrehandleResult returns false, the method returns immediately, which also
				// skips the TimeLog at the end.
				if(!PrehandleResult(resultText)) {
					return;
				}
				var jsonResponse = RemoteServices.Converter.DeserializeObject<JsonRpcResponse<T>>(resultText);
				// A null deserialization result is reported as an error whose message includes the
				// full reply text.
				if(jsonResponse == null) {
					FireError(new WebError() { message = "the response is empty, not deserializeable and/or wrong formatted:" + resultText});
				} else if(jsonResponse.error != null) {
					FireError(JsonRpcErrorToWebError(jsonResponse.error));
				} else {
					FireResult(jsonResponse.result);
				}
			} catch(Exception e){
				
				// Null references are rethrown instead of being turned into a WebError, so they
				// leave this method.
				if (e is NullReferenceException)
				{
					throw;
				}
				
				FireError(new WebError() { message = e.GetFormatted()});
				Logger.Log("[Error]Error while trying to handle result (" + typeof(T) + "):" + e.Message + "\r\n" + e.StackTrace + "\r\n", LogLevel.Default);
			}
			
			Logger.TimeLog("HandleResult for " + typeof(T));
		}
		
		public override void PrepareMessage(WebMessage message, params object[] parameters)
		{
			message.contentType = this.ContentType;
			message.url = Service.BuildUrl(Url);
			// Keeps the raw arguments on the message alongside the built post data.
			message.originalParameters = parameters;
			message.currentPostData = buildPostData(message.requestId, parameters);
			message.BuildPostData();
		}
		
		/// <summary>
		/// Order matters here: the terminate message goes out before AsyncCall's own error handling
		/// runs.
		/// </summary>
		protected override void FireError(WebError error)
		{
			
			UnityEngine.Debug.Log("FireError");
			FireServerFault(error);
			
			
			base.FireError (error);
		}
		
		protected void FireServerFault(WebError error = null)
		{
			UnityEngine.Debug.Log("FireServerFault");
			ServiceLocator.Instance.GetService<IMessageBus>().Publish(new TerminateGameMessage(this, TerminateError.CriticalCommunicationFault, error));
		}
		
		protected WebError JsonRpcErrorToWebError(JsonRpcError jsonRpcError)
		{
			return new WebError() { message = jsonRpcError.message, data = (object[])jsonRpcError.data, code = jsonRpcError.code };
		}
		
		protected virtual bool PrehandleResult(string resultText)
		{
			// A cheap substring test comes first; the reply is parsed as a generic token only when
			// the word exception appears anywhere in it.
			if (resultText.Contains("exception"))
			{
				var jsonResponse = RemoteServices.Converter.DeserializeObject<JsonRpcResponse<JToken>>(resultText);
				if(jsonResponse.result is JObject && jsonResponse.result["exception"] != null)
				{
					// If forceRestart is true, the game ends through FireServerFault and the
					// method returns false, which stops HandleResult. If the flag is missing or
					// false, the exception text is shown in an error message and the method
					// returns true, so normal handling continues.
					if(jsonResponse.result["exception"]["forceRestart"] != null && jsonResponse.result["exception"]["forceRestart"].Value<bool>())
					{
						FireServerFault(new WebError() { message = jsonResponse.result["exception"]["message"].ToString() });
					} else {
						ServiceLocator.Instance.GetService<IMessageBus>().Publish(new ShowErrorMessage(this, Loca.Get("error_main_global_error_text") + ":\n" + jsonResponse.result["exception"].ToString()));
						return true;
					}
					return false;
				}
			}
			return true;
		}
		
		
		/// <summary>
		/// Builds the JSON-RPC body; source carries the owning service's Name.
		/// </summary>
		private WebMessagePostData buildPostData(int requestId, params object[] parameters)
		{
			return new WebMessagePostData()
			{
				method = Method,
				id = requestId,
				source = Service.Name,
				@params = parameters
			};
		}
	}
}
