/*
 * Maps each DocumentTypes value to the document type string used in
 * GlobalConstants.DocumentConstants, with extension methods for both directions.
 */
using System.Collections.Generic;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    public static class DocumentTypeCategoryMapper
    {
        /// <summary>
        /// Two keys, INSTALL_OPERATIONS and ENGINEERING_GUIDE, share the same string, so a round
        /// trip through GetEnum cannot return both.
        /// </summary>
        private static readonly Dictionary<DocumentTypes, string> mapper =
            new Dictionary<DocumentTypes, string>
            {
                { DocumentTypes.INSTALL_OPERATIONS, GlobalConstants.DocumentConstants.TypeInstallationOperation},
                { DocumentTypes.PRODUCT_DRAWINGS, GlobalConstants.DocumentConstants.TypeProductDrawings},
                { DocumentTypes.ENGINEERING_GUIDE, GlobalConstants.DocumentConstants.TypeInstallationOperation},
                { DocumentTypes.WIRING_DIAGRAMS, GlobalConstants.DocumentConstants.TypeWiringDiagrams},
                { DocumentTypes.WEIGHTS_RIGGING, GlobalConstants.DocumentConstants.TypeWeightsRigging},
                { DocumentTypes.CONTROL_FILES, GlobalConstants.DocumentConstants.TypeControlFiles},
                { DocumentTypes.STARTUP_FILES, GlobalConstants.DocumentConstants.TypeStartupAttachements}
            };

        public static string GetString(this DocumentTypes item)
        {
            // The dictionary indexer throws KeyNotFoundException for an enum value that has no
            // entry here.
            return mapper[item];
        }

        public static DocumentTypes GetEnum(this string itemValue)
        {
            // The match is exact and case-sensitive. For an unknown string FirstOrDefault yields a
            // default pair, so the Key is the enum's zero value rather than an error.
            var result = mapper.FirstOrDefault(x => x.Value.Equals(itemValue));
            return result.Key;
        }
    }
}
