using RestSharp;

namespace Pelnerix.Zendesk.Core.Client
{
    /// <summary>
    /// Builds exceptions from API responses.
    /// </summary>
    public static class ExceptionFactory
    {
        /// <param name="methodName">Method name</param>
        /// <param name="response">Response</param>
        /// <returns>ApiException.</returns>
        public static ApiException DefaultException(string methodName, IRestResponse response)
        {
            // The raw response body appears twice: inside the message and as the exception's error
            // content.
            return new ApiException((int)response.StatusCode, "Error calling " + methodName + ": " + response.Content, response.Content);
        }
    }
}
