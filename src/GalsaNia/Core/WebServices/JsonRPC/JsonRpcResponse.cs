/*
 * The shape of a JSON-RPC reply: a typed result, or an error with code, message and data.
 */
namespace GalsaNia.Core.WebServices.JsonRPC
{
	public class JsonRpcResponse<T>
	{
		public T result;
		public JsonRpcError error;
	}

	public class JsonRpcError
	{
		public string message;
		public object data;
		public int code;
	}
}
