/*
 * JSON model of one control-document file entry. isLocal and LocalURL have no JsonProperty
 * attribute, so Newtonsoft maps them by their own names.
 */
using Newtonsoft.Json;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments
{
	public class Section
	{
		/// <summary>
		/// Typed as object, so either a numeric or a string id in the JSON deserializes.
		/// </summary>
		[JsonProperty("Id")]
		public object Id { get; set; }

		[JsonProperty("serialNumber")]
		public string SerialNumber { get; set; }

		[JsonProperty("FileName")]
		public string FileName { get; set; }

		[JsonProperty("FileCategory")]
		public string FileCategory { get; set; }

		[JsonProperty("FileUrl")]
		public string FileUrl { get; set; }

		[JsonProperty("SectionMessage")]
		public string SectionMessage { get; set; }

		public bool isLocal { get; set; }

		public string LocalURL { get; set; }
	}
}
