/*
 * One FAQ category with its id, name, icon and the questions listed under it.
 */
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.FAQModel
{
	public class FAQIndexModel
	{
		public int IndexId { get; set; }
		public string IndexName { get; set; }
		public string IndexIcon { get; set; }
		public List<FAQQuestionModel> Questions { get; set; }
	}
}
