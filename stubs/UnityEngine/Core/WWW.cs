// Stand-in for UnityEngine.WWW (Unity engine): a real HTTP request made in the background with
// HttpClient. A coroutine can yield it; isDone, text, bytes, error and texture read the result.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Unity's WWW also has constructors that take raw post data and headers, plus progress,
	/// uploadProgress, bytesDownloaded and responseHeaders, which this stub lacks.
	/// </summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient s_Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		private readonly string m_Url;
		private readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		private volatile bool m_Done;
		private byte[] m_Bytes = new byte[0];
		private string m_Error;
		private Encoding m_Encoding = Encoding.UTF8;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		private WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			HttpRequestMessage request;
			try
			{
				request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			}
			catch (Exception e)
			{
				Fail(e.Message);
				return;
			}
			string contentType = "application/x-www-form-urlencoded";
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
						contentType = h.Value;
					else
						request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
			}
			Task.Run(() => Send(request));
		}

		private async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_Client.SendAsync(request, m_Cancel.Token).ConfigureAwait(false))
				{
					byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					MediaTypeHeaderValue type = response.Content.Headers.ContentType;
					if (type != null && !string.IsNullOrEmpty(type.CharSet))
					{
						try { m_Encoding = Encoding.GetEncoding(type.CharSet.Trim('"')); }
						catch (ArgumentException) { }
					}
					m_Bytes = body;
					if ((int)response.StatusCode >= 400)
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (OperationCanceledException)
			{
				m_Error = "Request aborted";
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		private void Fail(string error)
		{
			m_Error = error;
			m_Done = true;
		}

		public override bool keepWaiting { get { return !m_Done; } }

		public bool isDone { get { return m_Done; } }
		public string url { get { return m_Url; } }

		private void CheckDone()
		{
			if (!m_Done)
				throw new UnityException("WWW is not ready downloading yet");
		}

		public string error { get { return m_Done ? m_Error : null; } }

		public byte[] bytes { get { CheckDone(); return m_Bytes; } }

		public string text
		{
			get
			{
				CheckDone();
				string s = m_Encoding.GetString(m_Bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}


		public Texture2D texture
		{
			get
			{
				CheckDone();
				Texture2D t = new Texture2D(2, 2, TextureFormat.RGBA32, false);
				if (!t.LoadImage(m_Bytes))
				{
					// Unity answers an 8x8 "?" image for data that is no image.
					t = new Texture2D(8, 8, TextureFormat.RGBA32, false);
					// This fallback is 64 plain red pixels, while Unity's image shows a question
					// mark.
					Color[] px = new Color[64];
					for (int i = 0; i < px.Length; i++) px[i] = Color.red;
					t.SetPixels(px);
				}
				return t;
			}
		}


		public void LoadImageIntoTexture(Texture2D tex)
		{
			CheckDone();
			if (!tex.LoadImage(m_Bytes))
				Debug.LogError("Couldn't decode the image from " + m_Url);
		}

		/// <summary>
		/// Unity's Dispose also frees the request once it has finished; here it only cancels a
		/// request that is still running.
		/// </summary>
		public void Dispose()
		{
			if (!m_Done)
				m_Cancel.Cancel();
		}

		/// Form-style escaping, as Unity's: a space becomes '+', every UTF-8 byte that is not a
		/// letter, a digit or one of "-_." becomes %xx (lower-case hex).
		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
					sb.Append(c);
				else if (c == ' ')
					sb.Append('+');
				else
					sb.Append('%').Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
