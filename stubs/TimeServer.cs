// Stand-in for the game's time server, which can't be had: an HTTP listener on a free loopback port
// that answers every GET with the current UTC time (ISO 8601).
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed class TimeServer : IDisposable
{
	private readonly HttpListener listener = new HttpListener();

	public string url { get; }

	public TimeServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	private void Answer(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Answer, null);
		}
		catch (Exception)
		{
			// Stopped.
			return;
		}
		byte[] body = Encoding.UTF8.GetBytes(DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	public void Dispose()
	{
		listener.Close();
	}
}
