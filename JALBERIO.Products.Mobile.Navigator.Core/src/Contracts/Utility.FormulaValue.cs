/*
 * Names the kinds of formula a startup question can use. None is 0 and the other values count up
 * from 1 in declaration order, so reordering them changes their numbers.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Utility;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	public enum enumFormulaTypes
	{
		None = 0,
		fxEconomizer,
		fxMixAirTemp1,
		fxMixAirTemp2,
		fxSensibleHeat1,
		fxSensibleHeat2,
		fxSensibleHeat3,
		fxSubtract,
		fxValue,
		fxAverageCurrentDraw,
		fxMinimumPosition,
		fxDivide,
		fxClockedMeterGasInput
	}
}
