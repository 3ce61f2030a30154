/*
 * Wraps a typed result. The constructor sets only data, so statusCode stays 0 and headers stays
 * null.
 */
using System.Collections.Generic;

namespace Pelnerix.Zendesk.Core.Client
{
	public class ApiResponse<T>
	{
		public int statusCode { get; private set; }

		public IDictionary<string, string> headers { get; private set; }

		public T data { get; private set; }

		public ApiResponse(T data)
		{
			this.data = data;
		}
	}
}
