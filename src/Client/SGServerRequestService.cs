/*
 * Declares the server service interface and a service that sends ISGServerRequest messages
 * received through the client's broadcast channel. StartService subscribes HandleServerRequest,
 * and each request then runs as a coroutine. The coroutine builds the URL from the request's own
 * serialized JSON, encodes the post body and merges headers. It then tries the WWW service until
 * it gets a response or an error, or until the retries run out. In synchronous mode, requests wait
 * in a queue and run one at a time: the running request stays at the head until
 * HandleRequestComplete dequeues it and starts the next. Successful responses and their non-null
 * features are broadcast back through the client, and the record helpers delegate to the
 * SGRecordConverter found during Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;

using IDisposable = System.IDisposable;

namespace RENNOTIA.Client
{
	public interface ISGServerService : ISGMonoBehaviourService
	{
		T AddRecord<T> (T record = null) where T : class, ISGRecord;
		bool HasRecord<T> () where T : class, ISGRecord;
		T GetRecord<T> () where T : class, ISGRecord;
		object RemoveRecord<T> () where T : class, ISGRecord;
		void ResetRecord<T> () where T : class, ISGRecord;

		string GetUrl(ISGServerRequest request);
		string GetDomain();
	}
	
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerService : SGMonoBehaviourService, ISGServerService {
		protected enum Mode
		{
			Syncronous,
			Asyncronous
		}

		[JsonProperty("Domains")]
		private SGServerDomainLookup baseDomain;

		[JsonProperty("encoder", Order=4)][JsonConverter(typeof(SGJsonEncodingConverter))]
		private System.Text.Encoding m_encoder;

		[JsonProperty("header", Order=5)]
		private Dictionary<string, string> m_commonHeader;

		[JsonProperty("www", Order=6)]
		private ISGWWWService m_www;

		[JsonProperty("serializer", Order=7)]
		private ISGSerializationService m_serializer;

		[JsonProperty("Mode", Order=8)]
		protected Mode QueueMode { get; set; }
		
		private Queue<ISGServerRequest> m_queue = new Queue<ISGServerRequest>();
		protected Queue<ISGServerRequest> Queue { get { return m_queue; } private set { m_queue = value; } }

		protected SGServerDomainLookup BaseDomain { get { return baseDomain; } set { baseDomain = value; } }
		protected string Url { 
			get { 
				return BaseDomain.LookupValue(this.Client.Environment).Url();
			}
		}
		protected System.Text.Encoding Encoder { get { return m_encoder; } private set { m_encoder = value; } }
		protected Dictionary<string, string> CommonHeader { get { return m_commonHeader; } private set { m_commonHeader = value; } }
		protected ISGWWWService WWW { get { return m_www; } private set { m_www = value; } }
		protected ISGSerializationService Serializer { get { return m_serializer; } private set { m_serializer = value; } }

		private SGRecordConverter Records { get; set; }

		protected override void OnDestroy() {
			this.Remove<ISGServerRequest>(HandleServerRequest);
			base.OnDestroy();
		}

		public override void StartService() {
			base.StartService();
			this.Add<ISGServerRequest>(HandleServerRequest);
		}

		public string GetUrl(ISGServerRequest request) {
			string query = string.Empty;
			string endpoint = string.Empty;
			
			// The request is round-tripped through the serializer into a JObject so that every
			// serialized member, including computed ones such as platform and cache_defeat,
			// becomes a name/value string pair; the cast expects the request to serialize as a
			// JSON object.
			JObject rootProperty = (JObject)JsonConvert.DeserializeObject(Serializer.Serialize(request), Serializer.SerializationSettings);
			Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
			foreach (JProperty child in rootProperty.Children().Cast<JProperty>()) {
				keyValuePairs.Add(child.Name, child.Value.ToString());
			}
			try {
				// Brace placeholders in the endpoint are filled from the same pairs, e.g.
				// "/games/{game}" with game=7 becomes "/games/7". On a missing key the exception
				// is logged and endpoint stays empty, so the URL is only the domain plus the
				// query.
				endpoint = request.EndPoint.ReplaceKeys('{', '}', keyValuePairs, true);
			} catch (SGKeyNotFoundException ex){
				LogException(ex);
			}

			List<string> prams = new List<string>();
			// Every pair goes into the query as-is, including any already substituted into the
			// path; e.g. game=7 and cache_defeat=abc give "?game=7&cache_defeat=abc", and no pairs
			// give just "?".
			foreach(KeyValuePair<string, string> kvp in keyValuePairs) {
				prams.Add(kvp.Key + "=" + kvp.Value);
			}
			
			query = "?" + string.Join("&", prams.ToArray());
			return Url + endpoint + query;
		}

		public string GetDomain() {
			return Url;
		}

		protected void HandleServerRequest(ISGServerRequest request) {
			// Only the request that brings the queue to length 1 starts a coroutine; later ones
			// wait for HandleRequestComplete to start them in FIFO order.
			if (QueueMode == Mode.Syncronous) {
				Queue.Enqueue(request);
				if(Queue.Count == 1) {
					StartCoroutine(DoHandleServerRequest(Queue.Peek()));
				}
			}else {
				StartCoroutine(DoHandleServerRequest(request));
			}
		}

		protected virtual void HandleRequestStarted(ISGServerRequest request) {
			// With FakeJson set, Response is filled before the retry loop, so the loop condition
			// fails at once and no network send happens; a fake that deserializes to null still
			// goes to the network.
			if( request.FakeJson != null) {
				object response = Serializer.Deserialize(request.FakeJson.text, request.ResponseType);
				request.Response = response as ISGServerResponse;
			}
		}

		protected IEnumerator DoHandleServerRequest(ISGServerRequest request) {
			HandleRequestStarted(request);
			// The URL, body and headers are computed once and reused for every attempt.
			string url = GetUrl(request);
			byte[] post = GetPostData(request);
			Dictionary<string,string> header = GetCombinedHeader(request.Header);
			Exception exception = null;
			float progress = 0f;
			float lastResponseTime = Time.time;
			int i = 0;
			// The loop stops at the first of: attempts used up, a response set, or an exception
			// recorded. With Retries 0 and no fake reply, nothing is sent and OnException receives
			// a null exception.
			for (; i < request.Retries && request.Response == null && exception == null; ++i) {
				Log (".:: Server Request Attempt " + (i + 1) + "/" + request.Retries + " ::.\n\ttimeout: " + request.Timeout + "\n\turl: " + url + "\n\tpost: " + (post != null ? Encoder.GetString(post) : string.Empty) + " ::.");
				lastResponseTime = Time.time;
				DateTime responseTime = System.DateTime.Now;
				IDisposable www = WWW.Send(
					url,
					post,
					header,
					delegate(byte[] content) {
						responseTime = System.DateTime.Now;
						string data = Encoder.GetString (content);
						// A body that is null or not IsOk is read again as SGServerErrorResponse
						// (a 9999 placeholder if the first read gave null). It is wrapped in
						// SGServerErrorException and Response is cleared, so the loop ends on the
						// error path without retrying.
						request.Response = Serializer.Deserialize(data, request.ResponseType) as ISGServerResponse;
						if (request.Response != null && request.Response.IsOk) {
							Log (".:: Server Response ::.\n\turl: " + url + "\n\tresponse: " + data);
						} else {
							SGServerErrorResponse response = request.Response == null ? new SGServerErrorResponse(9999, "Server returned null data.") : Serializer.Deserialize (Encoder.GetString (content), typeof(SGServerErrorResponse)) as SGServerErrorResponse;
							exception = new SGServerErrorException (GetUrl(request), response);
							request.Response = null;
							LogError(".:: Server Error Response ::.\n\turl: " + url + "\n\tresponse: " + data);
						}
					},
					delegate(float newProgress) {
						// Only an increase counts, and each increase refreshes lastResponseTime,
						// so the timeout measures silence since the last progress rather than time
						// since the send.
						if(progress < newProgress) {
							lastResponseTime = Time.time;
							progress = newProgress;
							if(request.OnProgress != null) {
								request.OnProgress.Invoke(progress);
							}
						}
					},
					delegate(Exception e) {
						// A transport error ends the loop immediately, with no further attempts.
						exception = e;
					}
				);

				bool timedOut = false;
				// Polls once per frame until this attempt gets a result, an exception or a
				// timeout.
				do {
					yield return null;
					// Cancelling ends the coroutine without OnComplete or OnException; the next
					// queued request still starts.
					if(request.HasBeenCancelled) {
						HandleRequestComplete(request);
						yield break;
					}
					// Example: Timeout 10 with the last progress at time 3.0 times out on the
					// first frame at or after 13.0.
					timedOut = Time.time - lastResponseTime >= request.Timeout;
				} while( !timedOut && request.Response == null && exception == null);

				if(timedOut) {
					// The timed-out send handle is disposed before the next attempt starts.
					www.Dispose();
					LogError(".:: Server Request Failed " + ( i + 1 ) + "/" + request.Retries + " ::.\n\ttimeout: " + request.Timeout + "\n\turl: " + url + "\n\tpost: " + (post != null ? Encoder.GetString(post) : string.Empty) + " ::.");
					// Example: Retries 3 runs attempts with i = 0, 1, 2, and the timeout exception
					// is recorded only when i is 2; earlier timeouts just retry.
					if( i == request.Retries - 1) {
						exception = new SGServerTimeoutException(GetUrl(request), request.Timeout, request.Retries);
					}
				}
			}
			// The response itself is broadcast first, then each non-null feature value, and only
			// then is OnComplete invoked.
			if(request.Response != null) {
				Broadcast(request.Response);
				if(request.Response.Feature != null) {
					foreach(object feature in request.Response.Feature.Values) {
						if(feature != null) {
							Broadcast(feature);
						}
					}
				}
				request.OnComplete.Invoke();
			} else {
				request.OnException.Invoke(exception);
			}
			// Reached after both success and error, and the cancel path calls it too, so in
			// synchronous mode the queue always advances.
			HandleRequestComplete(request);
		}

		protected virtual void HandleRequestComplete(ISGServerRequest request) {
			if(QueueMode == Mode.Syncronous) {
				// The head is the request that just finished, because in synchronous mode only the
				// head is ever running.
				Queue.Dequeue();
				if(Queue.Count > 0) {
					StartCoroutine(DoHandleServerRequest(Queue.Peek()));
				}
			}
		}

		/// <summary>
		/// CommonHeader is copied, then the request's entries are overlaid, so request values win
		/// on duplicate keys; e.g. {A:1,B:2} plus {B:3} gives {A:1,B:3}. When both are null, the
		/// result is null.
		/// </summary>
		private Dictionary<string,string> GetCombinedHeader(Dictionary<string,string> current) {
			Dictionary<string,string> header = null;
			if( CommonHeader != null ) {
				header = new Dictionary<string, string>(CommonHeader);
			}
			if( current != null ) {
				if( header == null ) {
					header = new Dictionary<string, string>();
				}
				foreach( KeyValuePair<string, string> p in current ) {
					header[p.Key] = p.Value;
				}
			}
			return header;
		}

		private byte[] GetPostData(ISGServerRequest request) {
			// The body is the serializer's text for PostData, encoded with Encoder; a null request
			// or null PostData means no body.
			if(request != null && request.PostData != null) {
				return Encoder.GetBytes(Serializer.Serialize(request.PostData));
			}
			return null;
		}
		
		/// <summary>
		/// The record methods delegate to Records, which is set only when Initialize finds an
		/// SGRecordConverter among the serializer's converters.
		/// </summary>
		public virtual T AddRecord<T>(T record = null) where T : class, ISGRecord {
			return Records.Add(record);
		}
		
		public virtual bool HasRecord<T> () where T : class, ISGRecord {
			return Records.Has<T>();
		}
		
		public virtual T GetRecord<T> () where T : class, ISGRecord {
			return Records.Get<T>();
		}
		
		public virtual object RemoveRecord<T> () where T : class, ISGRecord {
			return Records.Remove<T>();
		}

		public virtual void ResetRecord<T> () where T : class, ISGRecord {
			// An existing record is reset in place: a new T (it needs a parameterless constructor)
			// is serialized with default JsonConvert settings and populated onto the stored
			// instance, so its serialized members take a fresh T's values. A missing record is a
			// no-op.
			T t = this.GetRecord<T>();
			if(t == null) {
				return;
			}
			T empty = Activator.CreateInstance<T>();
			string emptyJ = JsonConvert.SerializeObject(empty);
			JsonConvert.PopulateObject(emptyJ, t);
		}
		
		public override void Initialize (ISGClient provider) {
			// The base call sets Client first; then the first SGRecordConverter in the
			// serializer's converter list becomes Records.
			base.Initialize (provider);
			if(Serializer != null && Serializer.SerializationSettings != null) {
				foreach(JsonConverter converter in Serializer.SerializationSettings.Converters) {
					if(converter is SGRecordConverter) {
						Records = converter as SGRecordConverter;
						break;
					}
				}
			}
		}
	}
}
