using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Pelnerix.Zendesk.Core.Client
{
    public interface IReadableConfiguration
    {
        string basePath { get; }
        string accessToken { get; }
        IDictionary<string, string> apiKey { get; }
        string username { get; }
        string password { get; }
        IDictionary<string, string> defaultHeader { get; }
        int timeout { get; }
        string userAgent { get; }
        string dateTimeFormat { get; }
    }

    public class Configuration : IReadableConfiguration
    {
        private static Configuration m_default = new Configuration();

        private string m_dateTimeFormat;
        
        private readonly string m_basePath;
        private readonly IDictionary<string, string> m_defaultHeader;
        private int m_timeout;
        private readonly string m_userAgent;
        private string m_username;
        private string m_password;
        private string m_accessToken;
        private IDictionary<string, string> m_apiKey;

        /// <summary>
        /// Gets or sets the default <see cref="Configuration"/> instance.
        /// </summary>
        public static Configuration @default
        {
            get { return m_default; }
            // Swaps the shared instance as a whole; requests already built keep the headers they
            // copied from the old one.
            set { m_default = value; }
        }

        /// <param name="basePath">Base path.</param>
        /// <param name="defaultHeader">HTTP header.</param>
        /// <param name="userAgent">HTTP user agent.</param>
        /// <param name="timeout">HTTP connection timeout.</param>
        /// <param name="username">HTTP basic authentication username.</param>
        /// <param name="password">HTTP basic authentication password.</param>
        /// <param name="apiKey">A dictionary of API key.</param>
        /// <param name="accessToken">OAuth access token.</param>
        /// <param name="dateTimeFormat">The string used for formatting DateTime</param>
        public Configuration(string basePath = "", IDictionary<string, string> defaultHeader = null, string userAgent = "OpenAPI-Generator/3.0.0/csharp", int timeout = 100000,
            string username = null, string password = null, IDictionary<string, string> apiKey = null, string accessToken = null, string dateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss+00:00")
        {
            // Every parameter is optional, so new Configuration() yields an empty base path, a
            // 100000 ms timeout and the ISO 8601 date format.
            m_accessToken = accessToken;
            m_username = username;
            m_password = password;
            m_userAgent = userAgent;
            m_timeout = timeout;

            m_basePath = basePath;
            // A null header map is replaced by an empty dictionary so AddDefaultHeader can always
            // write into it. A non-null map is stored as given, not copied, so later changes by
            // the caller show up here.
            if (defaultHeader == null)
                m_defaultHeader = new Dictionary<string, string>();
            else
                m_defaultHeader = defaultHeader;

            // Same rule as the header map: null becomes an empty dictionary, otherwise the
            // caller's dictionary is kept by reference.
            if (apiKey == null)
                m_apiKey = new Dictionary<string, string>();
            else
                m_apiKey = apiKey;

            // Set through the property so a null or empty argument falls back to the default
            // format rather than being stored.
            this.dateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// Gets the base path for API access.
        /// </summary>
        public string basePath  => m_basePath;

        /// <summary>
        /// Gets the default header.
        /// </summary>
        public IDictionary<string, string> defaultHeader => m_defaultHeader;

        /// <summary>
        /// Gets or sets the HTTP timeout (milliseconds) of ApiClient. Default to 100000 milliseconds.
        /// </summary>
        public int timeout
        {
            get { return m_timeout; }
            set { m_timeout = value; }
        }

        /// <summary>
        /// Gets the HTTP user agent.
        /// </summary>
        public string userAgent => m_userAgent;

        /// <summary>
        /// Gets or sets the username (HTTP basic authentication).
        /// </summary>
        public string username
        {
            get { return m_username; }
            set { m_username = value; }
        }
        
        /// <summary>
        /// Gets or sets the password (HTTP basic authentication).
        /// </summary>
        public string password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// Gets or sets the access token for OAuth2 authentication.
        /// </summary>
        public string accessToken
        {
            get { return m_accessToken; }
            set { m_accessToken = value; }
        }

        /// <summary>
        /// Gets or sets the the date time foramt used when serializing in the ApiClient
        /// By default, it's set to ISO 8601 - "yyyy-MM-dd'T'HH:mm:ss+00:00"
        /// </summary>
        /// <value>The DateTimeFormat string</value>
        public string dateTimeFormat
        {
            get { return m_dateTimeFormat; }
            private set
            {
                // Null and "" are both treated as unset, so dateTimeFormat is never empty after
                // construction.
                if (string.IsNullOrEmpty(value))
                {
                    // Never allow a blank or null string, go back to the default
                    m_dateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss+00:00";
                    return;
                }

                m_dateTimeFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the API key based on the authentication name.
        /// </summary>
        public IDictionary<string, string> apiKey
        {
            get { return m_apiKey; }
            set { m_apiKey = value; }
        }

        /// <summary>
        /// Add Default Header.
        /// </summary>
        /// <param name="key">Header field name.</param>
        /// <param name="value">Header field value.</param>
        public void AddDefaultHeader(string key, string value)
        {
            // The indexer overwrites an existing key, so adding the same header twice keeps the
            // last value instead of throwing.
            m_defaultHeader[key] = value;
        }

        /// <summary>
        /// Add Api Key Header.
        /// </summary>
        /// <param name="key">Api Key name.</param>
        /// <param name="value">Api Key value.</param>
        public void AddApiKey(string key, string value)
        {
            // Overwrites on a duplicate name, like AddDefaultHeader.
            m_apiKey[key] = value;
        }

        /// <summary>
        /// Gets the API key stored under the given name, or null when there is none.
        /// </summary>
        /// <param name="apiKeyIdentifier">Api Key name.</param>
        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            string apiKeyValue;
            return m_apiKey.TryGetValue(apiKeyIdentifier, out apiKeyValue) ? apiKeyValue : null;
        }
    }
}
