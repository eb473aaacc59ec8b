/*
 * Identifies which menu entry a GenericListItem stands for. Members take values counting from 0 in
 * declaration order, so reordering or inserting one changes any stored or compared numeric value.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Enums
{
    public enum MenuListItemEnum
    {
        ProductDetails,
        StartupSheet,
        Controls,
        UploadDownload,
        Warranty,
        Literate,
        Contact,
        Supplemental_Drawings_Report,
        Wiring,
        Nomenclature,
        Report,
        Drawing,
        UnitInfo,
        Contacts,
        CompanyLinks,
        FAQ,
        Settings,
        About,
        Home,
        Logout,
        UnitDrawing,
        EndOfLineReport,
        PerformanceReport,
        Catalog,
        IOM,
        UnitInformation,
    }
}
