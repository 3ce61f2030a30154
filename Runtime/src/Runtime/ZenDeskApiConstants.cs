namespace Runtime
{
    /// <summary>
    /// Constants.
    /// </summary>
    public static class ZenDeskApiConstants
    {
        /// <summary>
        /// Represents the SDK current version.
        /// </summary>
        public const string Version = "1.0.0";

        /// <summary>
        /// Base address of the help desk API; TicketFormsPath is appended to it.
        /// </summary>
        public const string PelnerixZendeskBaseEndpoint = "https://helpdesk.example/api/v2";
        public const string TicketFormsPath = "/ticket_forms";

        /// <summary>
        /// This value is not the same as the Configuration constructor's timeout default of 100000.
        /// </summary>
        public const int DefaultRequestTimeout = 1000;

        /// <summary>
        /// Represents the DateTime iso8601 format.
        /// </summary>
        public const string ISO8601_DATETIME_FORMAT = "yyyy-MM-dd'T'HH:mm:ss+00:00";
    }
}
