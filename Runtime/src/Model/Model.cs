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
		/// <summary>
		/// The ticket field whose option this condition names.
		/// </summary>
		public long id { get; set; }

		public string value { get; set; }

		/// <summary>
		/// Mapped from the snake_case key "child_fields"; renaming the property alone keeps
		/// binding.
		/// </summary>
		[JsonProperty("child_fields")]
		public List<ChildField> childFields { get; set; }

		public Dictionary<string, string> variants { get; set; }
	}

	/// <summary>
	/// A file attached to a request by ApiClient.CallApi.
	/// </summary>
	public class FileParameter
	{
		public string fileName { get; set; }

		public string contentType { get; set; }

		public byte[] content { get; set; }
	}
}
