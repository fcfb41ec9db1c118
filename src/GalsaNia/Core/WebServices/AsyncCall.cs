/*
 * A call object binds a URL to a service, and callers learn its outcome through two events. The
 * transport passes the reply text to HandleResult or a failure to HandleError. Subclasses parse
 * the text and can raise OnResult through FireResult.
 */
using System;

namespace GalsaNia.Core.WebServices
{
	public class BaseService
	{
		public BaseService(IRemoteServices remoting, string name)
		{
			RemoteServices = remoting;
			Name = name;
		}

		public IRemoteServices RemoteServices { get; private set; }
		public string Name { get; private set; }

		public string BuildUrl(string url)
		{
			return RemoteServices.ServerUrl + url;
		}
	}

	public abstract class AsyncCall<T>
	{
		protected AsyncCall(BaseService service, string url)
		{
			Service = service;
			Url = url;
		}

		public event Action<T> OnResult;
		public event Action<WebError> OnError;

		public BaseService Service { get; private set; }
		public string Url { get; private set; }
		public string ContentType { get; protected set; }
		public IRemoteServices RemoteServices { get { return Service.RemoteServices; } }

		public abstract void HandleResult(string resultText);

		public abstract void PrepareMessage(WebMessage message, params object[] parameters);

		public void HandleError(WebError error)
		{
			FireError(error);
		}

		protected virtual void FireError(WebError error)
		{
			// When nothing is subscribed, the error is dropped silently.
			if (OnError != null) {
				OnError(error);
			}
		}

		protected void FireResult(T result)
		{
			if (OnResult != null) {
				OnResult(result);
			}
		}
	}
}
