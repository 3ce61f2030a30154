using System.Collections.Generic;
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
