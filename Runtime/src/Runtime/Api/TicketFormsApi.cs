/*
 * Fetches the ticket form list with a single GET request and returns it as a TicketFormList. Each
 * call builds fresh query, header, form and file dictionaries, sets the Accept header, and adds an
 * Authorization header from Configuration.@default. It then sends the request through the
 * ApiClient built in the constructor. Any response with no status or a status of 400 or more is
 * turned into an ApiException. Otherwise the body is deserialized into the list type.
 */
using Pelnerix.Zendesk.Core.Client;
using Runtime.Model;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace Runtime.Api
{
    public class TicketFormsApi
    {
        #region Properties

        private readonly ApiClient m_apiClient;

        #endregion

        /// <summary>
        /// Calls the API with the given configuration, or with Configuration.@default.
        /// </summary>
        public TicketFormsApi(Configuration configuration = null)
        {
            // A null configuration falls back to the shared default that exists when the client is
            // built. Later changes to Configuration.@default do not change the configuration given
            // to this client.
            m_apiClient = new ApiClient(configuration ?? Configuration.@default);
        }

        #region Methods

        public UniTask<ApiResponse<TicketFormList>> GetTicketForms(CancellationToken cancellationToken = default(CancellationToken))
        {
            var localVariablePath = ZenDeskApiConstants.TicketFormsPath;
            // The path holds no placeholders, and a GET sends no form or file data, so these
            // dictionaries stay empty apart from the headers.
            var localVariablePathParams = new Dictionary<String, String>();

            var localVariableQueryParams = new Dictionary<String, String>();
            var localVariableHeaderParams = new Dictionary<String, String>();
            var localVariableFormParams = new Dictionary<String, String>();
            var localVariableFileParams = new Dictionary<String, global::Model.FileParameter>();

            localVariableHeaderParams.Add("Accept", "application/json");
            var localVarHttpHeaderAccepts = new String[] { "application/json" };
            // If the selector returns null, the Accept value added just above is kept.
            var localVarHttpHeaderAccept = m_apiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVariableHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // authentication (accessToken) required
            if (!String.IsNullOrEmpty(Configuration.@default.accessToken))
            {
                localVariableHeaderParams["Authorization"] = "Bearer " + Configuration.@default.accessToken;
            }
            // authentication (ApiKey) required
            if (!String.IsNullOrEmpty(Configuration.@default.GetApiKeyWithPrefix("Authorization")))
            {
                // This runs after the bearer check, so a stored key wins. For example, with token
                // "t" and key "k", the header is "k", sent as is with no "Bearer " prefix.
                localVariableHeaderParams["Authorization"] = Configuration.@default.GetApiKeyWithPrefix("Authorization");
            }

            // make the HTTP request
            var localVarResponse = m_apiClient.CallApi(localVariablePath,
                Method.GET, localVariableQueryParams, null,
                                                       localVariableHeaderParams, localVariableFormParams, localVariableFileParams,
                                                       localVariablePathParams, "application/json", cancellationToken);

            // A refused or failed call (no status, or 400 and over) ends in an ApiException.
            int localVarStatusCode = (int)localVarResponse.StatusCode;
            if (localVarStatusCode == 0 || localVarStatusCode >= 400)
                throw ExceptionFactory.DefaultException("GetTicketForms", localVarResponse);

            // The response is read synchronously before the UniTask is created, so the returned
            // task is already complete.
            return new UniTask<ApiResponse<TicketFormList>>(new ApiResponse<TicketFormList>((TicketFormList)ApiClient.Deserialize(localVarResponse.Content, typeof(TicketFormList), localVarResponse.Headers)));
        }

        #endregion
    }
}
