using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Runtime.Model
{

    /// <summary>
    /// One request form as returned by the ticket_forms endpoint; JSON names in snake_case map onto
    /// these properties through JsonProperty.
    /// </summary>
    public class TicketForm
    {
        /// <summary>
        /// The id of the ticket
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// Name of the Ticket Form
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Display name of the Ticket Form
        /// </summary>
        [JsonProperty(PropertyName = "raw_display_name")]
        public string rawDisplayName { get; set; }
        /// <summary>
        /// A map of locale id phrases and the localized displayable names of the ticket form that are visible to the end user.
        /// </summary>
        [JsonProperty(PropertyName = "display_name_variants")]
        public Dictionary<string, string> displayName { get; set; }
        /// <summary>
        /// An array of related end user conditions.
        /// </summary>
        [JsonProperty(PropertyName = "end_user_conditions")]
        public IList<global::Model.EndUserConditions> endUserConditions { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // displayName and endUserConditions are appended with their own ToString, so a
            // Dictionary or List prints its type name, not its entries.
            var sb = new StringBuilder();
            sb.Append("class TicketForm {\n");
            sb.Append("  id: ").Append(id).Append("\n");
            sb.Append("  name: ").Append(name).Append("\n");
            sb.Append("  rawDisplayName: ").Append(rawDisplayName).Append("\n");
            sb.Append("  displayName: ").Append(displayName).Append("\n");
            sb.Append("  endUserConditions: ").Append(endUserConditions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
