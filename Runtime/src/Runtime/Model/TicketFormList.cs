using System.Collections.Generic;


namespace Runtime.Model
{
    /// <summary>
    /// TicketFormList
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Converters.TicketFormListConverter))]
    public class TicketFormList
    {
        /// <summary>
        /// The default locale
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "default_locale")]
        public string defaultLocal { get; set; }
        /// <summary>
        /// An array of ticket forms
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ticket_forms")]
        public IList<TicketForm> ticketForms { get; set; }
        /// <summary>
        /// The ticket fields by id
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ticket_fields")]
        public Dictionary<string, global::Model.Runtime.TicketField> ticketFields { get; set; }
    }
}
