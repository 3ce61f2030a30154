using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using RestSharp;

namespace Pelnerix.Zendesk.Core.Client
{
	public class ApiClient
	{
		private IReadableConfiguration m_configuration { get; set; }

		private RestClient m_restClient { get; set; }

		private readonly JsonSerializerSettings m_serializerSettings;

		/// <summary>
		/// Status text compared against a report's result.
		/// </summary>
		private const string CreatedReportStatus = "Created";

		/// <summary>
		/// Timeout value; its unit is not stated here.
		/// </summary>
		private const int TimeOut = 10;

		/// <summary>
		/// Takes the base path, user agent, timeout and default headers of the given configuration.
		/// </summary>
		public ApiClient(IReadableConfiguration configuration)
		{
			m_configuration = configuration;
			m_restClient = new RestClient(configuration.basePath) { UserAgent = configuration.userAgent, Timeout = configuration.timeout };
			m_serializerSettings = new JsonSerializerSettings { DateFormatString = configuration.dateTimeFormat };
		}

		/// <summary>
		/// Picks the Accept header: null for none, JSON when it is listed, else all of them.
		/// </summary>
		public string SelectHeaderAccept(string[] accepts)
		{
			if (accepts.Length == 0)
				return null;
			if (accepts.Contains("application/json", StringComparer.OrdinalIgnoreCase))
				return "application/json";
			return string.Join(",", accepts);
		}

		/// <summary>
		/// Builds one request from the arguments and the configuration's default headers and runs it
		/// synchronously.
		/// </summary>
		public IRestResponse CallApi(string path, Method method, Dictionary<string, string> queryParams, object postBody,
			Dictionary<string, string> headerParams, Dictionary<string, string> formParams, Dictionary<string, global::Model.FileParameter> fileParams,
			Dictionary<string, string> pathParams, string contentType, CancellationToken cancellationToken)
		{
			var request = new RestRequest(path, method);
			foreach (var param in pathParams)
				request.AddUrlSegment(param.Key, param.Value);
			foreach (var param in m_configuration.defaultHeader)
				request.AddHeader(param.Key, param.Value);
			foreach (var param in headerParams)
				request.AddHeader(param.Key, param.Value);
			foreach (var param in queryParams)
				request.AddQueryParameter(param.Key, param.Value);
			foreach (var param in formParams)
				request.AddParameter(param.Key, param.Value);
			foreach (var param in fileParams)
				request.AddFile(param.Key, param.Value.content, param.Value.fileName, param.Value.contentType);
			if (postBody != null)
				request.AddParameter(contentType, JsonConvert.SerializeObject(postBody, m_serializerSettings), ParameterType.RequestBody);
			return m_restClient.Execute(request);
		}

		/// <summary>
		/// Turns a response body into an object of the given type.
		/// </summary>
		public static object Deserialize(string content, Type type, IList<Parameter> headers)
		{
			return JsonConvert.DeserializeObject(content, type);
		}

		public class PostData
		{
			/// <summary>
			/// Request payload as loose key/value pairs, serialized as the "request" object.
			/// </summary>
			public Dictionary<string, object> request;

			private class Field
			{
				public long id;

				public string value;
			}
		}
	}
}
