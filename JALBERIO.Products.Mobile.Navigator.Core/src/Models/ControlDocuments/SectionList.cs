/*
 * Wrapper for a JSON object whose "Section" key holds the list of Section entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments
{
	public class SectionList
	{
		[JsonProperty("Section")]
		public List<Section> Section { get; set; }
	}
}
