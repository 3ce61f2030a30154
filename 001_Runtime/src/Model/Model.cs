using System.Collections.Generic;
using Newtonsoft.Json;

namespace Model
{
	public class ChildField
	{
		public long id { get; set; }

		/// <summary>
		/// The JSON key is snake_case, so this attribute is needed for Newtonsoft.Json to bind the
		/// field.
		/// </summary>
		[JsonProperty("is_required")]
		public bool isRequired;
	}

	public class EndUserConditions
	{
		public string value { get; set; }

		/// <summary>
		/// Mapped from the snake_case key "child_fields"; renaming the property alone keeps
		/// binding.
		/// </summary>
		[JsonProperty("child_fields")]
		public List<ChildField> childFields { get; set; }

		public Dictionary<string, string> variants { get; set; }
	}
}
