// Stand-in for BestHTTP (the asset package cannot be had here): a form POST over HttpClient. The
// request runs on another thread while the frame loop waits; its callback runs on the main thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
	public enum HTTPMethods { Post }

	/// <summary>The states in BestHTTP's order: a running request is below Finished.</summary>
	public enum HTTPRequestStates { Processing, Finished, Error, ConnectionTimedOut, TimedOut }

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public class HTTPResponse
	{
		public int StatusCode { get; internal set; }
		public string Message { get; internal set; }
		public string DataAsText { get; internal set; }
		public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
	}

	public class HTTPRequest
	{
		static readonly HttpRequestOptionsKey<TimeSpan> connectTimeoutKey = new HttpRequestOptionsKey<TimeSpan>("ConnectTimeout");
		static readonly HttpClient http = new HttpClient(new SocketsHttpHandler { ConnectCallback = Connect }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
		readonly Uri uri;
		readonly OnRequestFinishedDelegate callback;
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public HTTPRequestStates State { get; private set; }
		public HTTPResponse Response { get; private set; }
		public Exception Exception { get; private set; }
		/// <summary>How long the connection may take to be made; then the request ends in ConnectionTimedOut.</summary>
		public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
		/// <summary>How long the whole request may take; then it ends in TimedOut.</summary>
		public TimeSpan Timeout = TimeSpan.FromSeconds(60);
		public bool DisableCache;
		public bool DisableRetry;

		public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
		{
			this.uri = uri;
			this.callback = callback;
		}

		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }

		public HTTPRequest Send()
		{
			State = HTTPRequestStates.Processing;
			Engine.Track(Task.Run(async () =>
			{
				HTTPRequestStates state;
				HTTPResponse response = null;
				Exception error = null;
				using (var cancel = new CancellationTokenSource(Timeout > TimeSpan.Zero ? Timeout : TimeSpan.FromSeconds(60)))
				{
					try
					{
						var message = new HttpRequestMessage(HttpMethod.Post, uri);
						message.Options.Set(connectTimeoutKey, ConnectTimeout > TimeSpan.Zero ? ConnectTimeout : TimeSpan.FromSeconds(20));
						if (fields.Count > 0) message.Content = new FormUrlEncodedContent(fields);
						HttpResponseMessage r = await http.SendAsync(message, cancel.Token).ConfigureAwait(false);
						response = new HTTPResponse { StatusCode = (int)r.StatusCode, Message = r.ReasonPhrase, DataAsText = await r.Content.ReadAsStringAsync().ConfigureAwait(false) };
						state = HTTPRequestStates.Finished;
					}
					catch (OperationCanceledException) { state = HTTPRequestStates.TimedOut; }
					catch (HttpRequestException e) when (e.InnerException is TimeoutException) { state = HTTPRequestStates.ConnectionTimedOut; }
					catch (Exception e) { state = HTTPRequestStates.Error; error = e; }
				}
				Engine.Post(() =>
				{
					State = state;
					Response = response;
					Exception = error;
					callback(this, response);
				});
			}));
			return this;
		}

		/// <summary>Opens the connection within the request's ConnectTimeout, else throws a TimeoutException.</summary>
		static async ValueTask<Stream> Connect(SocketsHttpConnectionContext context, CancellationToken token)
		{
			context.InitialRequestMessage.Options.TryGetValue(connectTimeoutKey, out TimeSpan limit);
			var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
			using (var cancel = CancellationTokenSource.CreateLinkedTokenSource(token))
			{
				cancel.CancelAfter(limit);
				try { await socket.ConnectAsync(context.DnsEndPoint, cancel.Token).ConfigureAwait(false); }
				catch (OperationCanceledException) when (!token.IsCancellationRequested) { socket.Dispose(); throw new TimeoutException(); }
				catch { socket.Dispose(); throw; }
			}
			return new NetworkStream(socket, true);
		}
	}
}
