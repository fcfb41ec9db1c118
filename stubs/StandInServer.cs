// Stand-in for the game server and the payment server: an HTTP listener on 127.0.0.1. JSON-RPC posts
// are answered from server-data.json, keyed by service and method; payment forms get "ok" only when
// a test's own call set Paid and the form's hash matches.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

public class StandInServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();

	readonly JObject results = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "server-data.json")));

	public bool Paid;

	public string LastRequest;

	public StandInServer()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public string Url { get; }

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception) when (!listener.IsListening)
			{
				return;
			}
			LastRequest = new StreamReader(context.Request.InputStream).ReadToEnd();
			var answer = Encoding.UTF8.GetBytes(context.Request.ContentType.StartsWith("application/json") ? Rpc(JObject.Parse(LastRequest)) : Pay(HttpUtility.ParseQueryString(LastRequest)));
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}

	string Rpc(JObject call)
	{
		var answer = new JObject { ["id"] = call["id"] };
		var result = results[(string)call["source"]]?[(string)call["method"]];
		if (result == null)
			answer["error"] = new JObject { ["code"] = -32601, ["message"] = "Method not found: " + call["source"] + "." + call["method"] };
		else
			answer["result"] = result;
		return answer.ToString(Newtonsoft.Json.Formatting.None);
	}

	string Pay(NameValueCollection form)
	{
		var hashBase = "<PAYMENT_HASH_SECRET>" + form["user"] + form["game"] + form["land"] + form["server"] + form["payart"] + form["packid"] + form["receipt_id"];
		var hash = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(hashBase)));
		return Paid && hash == form["hash"] ? "ok" : "refused";
	}

	public void Dispose()
	{
		listener.Close();
	}
}
