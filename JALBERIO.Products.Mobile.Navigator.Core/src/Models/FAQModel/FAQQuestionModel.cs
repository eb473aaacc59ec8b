/*
 * FAQ entry that pairs a question with its answer and builds a combined search key.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.FAQModel
{
	public class FAQQuestionModel
	{
		public int QuestionId { get; set; }
		public string Question { get; set; }
		public int AnswerId { get; set; }
		public string Answer { get; set; }

		/// <summary>
		/// Joins the question and the answer with an underscore: "How?" and "Like this" give
		/// "How?_Like this".
		/// </summary>
		public string SearchString => Question + "_" + string.Join("_", new string[] { Answer });
	}
}
