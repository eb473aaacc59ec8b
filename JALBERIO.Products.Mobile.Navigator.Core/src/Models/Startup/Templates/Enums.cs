namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
	/// <summary>
	/// Comparison applied to an answer.
	/// </summary>
	public enum AnswerComparisonOperator
	{
		/// <summary>
		/// No selection
		/// </summary>
		None,

		/// <summary>
		/// The equal.
		/// </summary>
		Equal,

		/// <summary>
		/// The not equal.
		/// </summary>
		NotEqual,

		/// <summary>
		/// The less than.
		/// </summary>
		LessThan,

		/// <summary>
		/// The greater than.
		/// </summary>
		GreaterThan
	}

	/// <summary>
	/// Nomenclature comparison, which only allows equality tests.
	/// </summary>
	public enum NomenclatureComparisonOperator
	{
		/// <summary>
		/// No selection
		/// </summary>
		None,

		/// <summary>
		/// The equal.
		/// </summary>
		Equal,

		/// <summary>
		/// The not equal.
		/// </summary>
		NotEqual
	}

	/// <summary>
	/// Controls how each startup question takes its answer. Formula answers are computed, not typed
	/// in.
	/// </summary>
	public enum AnswerType
	{
		Confirmation,
		YesNo,
		Text,
		Integer,
		RealNumber,
		Range,
		RangeConfirmation,
		/// <summary>
		/// Various Info pulled from connected data
		/// </summary>
		Display,
		PickList,
		Formula,
        /// <summary>
        /// answer for field technician notes
        /// </summary>
        Notes,
        File
	}

	/// <summary>
	/// Joins expressions. The Open and Close variants mark grouping by parentheses.
	/// </summary>
	public enum ExpressionLogicalOperator
	{
		/// <summary>
		/// The none.
		/// </summary>
		None,

		/// <summary>
		/// The and.
		/// </summary>
		And,

		/// <summary>
		/// The or.
		/// </summary>
		Or,

		/// <summary>
		/// The and open.
		/// </summary>
		AndOpen,

		/// <summary>
		/// The or open.
		/// </summary>
		OrOpen,

		/// <summary>
		/// The open.
		/// </summary>
		Open,

		/// <summary>
		/// The close.
		/// </summary>
		Close,

		/// <summary>
		/// The close and.
		/// </summary>
		CloseAnd,

		/// <summary>
		/// The close or.
		/// </summary>
		CloseOr
	}

	/// <summary>
	/// Chart or document to show for a question.
	/// </summary>
	public enum ChartTypes
	{
		None,
		SupplyFan,
		ExhaustFan,
		ReturnFan,
		ReturnFanDoc,
		ExhaustFanDoc,
		SupplyFanDoc,
		Clearance,
		MainAHUBoard,
		OptionalBoard,
		TerminalBoard,
		Video
	}

	/// <summary>
	/// Stored answer strings. Matching is by exact text, so the case matters.
	/// </summary>
	public struct WellKnownAnswer
	{
		public const string Confirmed = "Confirmed";
		public const string NotConfirmed = "Not Confirmed";

		public const string Yes = "YES";
		public const string No = "NO";
	}

	/// <summary>
	/// Where a formula value is taken from: a question, input data, or a literal value.
	/// </summary>
	public enum enumFormulaValueType
	{
		IsQuestion,
		IsInputData,
		IsValue,
		None
	}

	/// <summary>
	/// Inputdata are not questions, but from other item inputs.
	/// These are answer case ids for this inputdata
	/// </summary>
	public enum enumInputData
	{
		/// <summary>
		/// Input data id, taken from the job data rather than from a question.
		/// </summary>
		NONE,
		/// <summary>
		/// From JobData, start up date
		/// </summary>
		STARTUPDATE,
		/// <summary>
		/// From JobData, "site altitude"
		/// </summary>
		ALTITUDE
	}

	/// <summary>
	/// Well known questions. These are keys to questions from the questionnaire we need to perform special logic on
	/// </summary>
	public struct WellKnownQuestionId
	{
		/// <summary>
		/// Negative, so it can never clash with a real, positive question id.
		/// </summary>
		public const int Elevation = -1;
	}

}
