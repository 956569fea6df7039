// Stand-in for BestHTTP (the asset package cannot be had here): a form POST over HttpClient. The
// request runs on another thread while the frame loop waits; its callback runs on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
	public enum HTTPMethods { Post }

	/// <summary>The states in BestHTTP's order: a running request is below Finished.</summary>
	public enum HTTPRequestStates { Processing, Finished, Error, ConnectionTimedOut }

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
		static readonly HttpClient http = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
		readonly Uri uri;
		readonly OnRequestFinishedDelegate callback;
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public HTTPRequestStates State { get; private set; }
		public HTTPResponse Response { get; private set; }
		public Exception Exception { get; private set; }
		public TimeSpan ConnectTimeout = TimeSpan.FromSeconds(20);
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
				using (var cancel = new CancellationTokenSource(ConnectTimeout > TimeSpan.Zero ? ConnectTimeout : TimeSpan.FromSeconds(20)))
				{
					try
					{
						var message = new HttpRequestMessage(HttpMethod.Post, uri);
						if (fields.Count > 0) message.Content = new FormUrlEncodedContent(fields);
						HttpResponseMessage r = await http.SendAsync(message, cancel.Token).ConfigureAwait(false);
						response = new HTTPResponse { StatusCode = (int)r.StatusCode, Message = r.ReasonPhrase, DataAsText = await r.Content.ReadAsStringAsync().ConfigureAwait(false) };
						state = HTTPRequestStates.Finished;
					}
					catch (OperationCanceledException) { state = HTTPRequestStates.ConnectionTimedOut; }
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
	}
}
