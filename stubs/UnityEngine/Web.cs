// Stand-in for the Unity engine: WWW and WWWForm, a real HTTP POST through HttpClient (which
// honours the standard https_proxy variable, and SSL_CERT_FILE for the certificates it trusts).
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
		}
	}

	// Posts the form at once; `yield return` of it resumes once the answer has come.
	public class WWW
	{
		static readonly HttpClient s_Client = new HttpClient();
		readonly Task<string> m_Task;
		string m_Error;

		public WWW(string url, WWWForm form)
		{
			m_Task = Post(url, form.m_Fields);
		}

		async Task<string> Post(string url, List<KeyValuePair<string, string>> fields)
		{
			try
			{
				using (var content = new FormUrlEncodedContent(fields))
				using (HttpResponseMessage response = await s_Client.PostAsync(url, content).ConfigureAwait(false))
				{
					string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
					return body;
				}
			}
			catch (System.Exception e)
			{
				m_Error = e.Message;
				return string.Empty;
			}
		}

		// The host's frames run faster than real time: the answer is waited for when asked, so a
		// run does not depend on the machine's speed.
		public bool isDone
		{
			get { m_Task.Wait(); return true; }
		}

		// Waits for the answer if it has not come yet.
		public string text
		{
			get { return m_Task.GetAwaiter().GetResult(); }
		}

		public string data
		{
			get { return text; }
		}

		public string error
		{
			get { return isDone ? m_Error : null; }
		}
	}
}
