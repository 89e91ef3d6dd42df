/*
 * Stand-in for UnityEngine's WWW and WWWForm (a real HTTP POST through HttpClient, which honours
 * http_proxy) and for AndroidJavaClass / AndroidJavaObject, which reach by reflection the C# type
 * whose full name is the Java class name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		/// <summary>The fields url-encoded, as a form post sends them.</summary>
		public byte[] data
		{
			get { return System.Text.Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
		}
	}

	public class WWW
	{
		readonly Task request;
		string m_Text = "", m_Error;

		public WWW(string url, byte[] postData)
		{
			request = Post(url, postData);
		}

		async Task Post(string url, byte[] postData)
		{
			try
			{
				// Each request here gives up after 30 seconds and reports the timeout's message
				// through error. Unity's WWW has no such limit.
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false);
					m_Text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? m_Text : ""; } }
		public string error { get { return isDone ? m_Error : null; } }
	}

	public class AndroidJavaObject : IDisposable
	{
		internal object instance;
		internal Type type;

		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

		object Invoke(string methodName, object[] args)
		{
			MethodInfo m = type.GetMethods().First(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			return m.Invoke(instance, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName, BindingFlags.Static | BindingFlags.Public).GetValue(null);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject { instance = value, type = value.GetType() };
			return (T)value;
		}

		/// <summary>
		/// Does nothing here; Unity's Dispose releases the Java-side reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
		}
	}
}
