/*
 * Groups control-document Section entries under one document type, with flags for whether
 * attaching is allowed and whether the group stays expanded.
 */
using System.Collections.Generic;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.ControlFilesModel
{
	public class ControlFilesIndexModel
	{
		public int Id { get; set; }
		public string DocumentTypeName { get; set; }
		public bool AbleToAttach { get; set; }
		public List<Section> SectionList { get; set; }
		public bool KeepExpanded { get; set; }
	}
}
