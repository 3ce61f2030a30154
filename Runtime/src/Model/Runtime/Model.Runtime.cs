/*
 * Holds one ticket field as read from JSON. Newtonsoft maps the snake_case keys named in
 * JsonProperty onto these properties, and binds the rest by name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Runtime.Model;

namespace Model.Runtime
{
	public class TicketField
	{
		public long id { get; set; }

		public string type { get; set; }

		[JsonProperty("raw_title_in_portal")]
		public string rawTitleInPortal { get; set; }

		/// <summary>
		/// Left null when the JSON omits this key.
		/// </summary>
		[JsonProperty("title_variants")]
		public Dictionary<string, string> titleVariants { get; set; }

		[JsonProperty("raw_description")]
		public string rawDescription { get; set; }

		[JsonProperty("description_variants")]
		public Dictionary<string, string> descriptionVariants { get; set; }

		public bool auto { get; set; }

		[JsonProperty("custom_field_options")]
		public IList<CustomFieldOptions> customFieldOptions { get; set; }
	}
}
