using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Runtime.Model
{
    /// <summary>
    /// CustomFieldOption
    /// </summary>
    public class CustomFieldOptions
    {
        /// <summary>
        /// The id of the ticket
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// Name of the Ticket Field option 
        /// </summary>
        [JsonProperty(PropertyName = "raw_name")]
        public string rawName { get; set; }
        /// <summary>
        /// The value of the Ticket Field option
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// The display names of the ticket's situation (Can be more than one)
        /// </summary>
        public Dictionary<string, string> variants { get; set; }
    }
}
