/*
 * Exception carrying a numeric error code and arbitrary error content alongside its message.
 */
using System;

namespace Pelnerix.Zendesk.Core.Client
{
	public class ApiException : Exception
	{
		public int ErrorCode { get; set; }

		/// <summary>
		/// Only the constructor sets this, while ErrorCode stays publicly settable.
		/// </summary>
		public object ErrorContent { get; private set; }

		public ApiException(int errorCode, string message, object errorContent) : base(message)
		{
			ErrorCode = errorCode;
			ErrorContent = errorContent;
		}
	}
}
