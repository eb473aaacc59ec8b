/*
 * Lists seven document categories; their values count from 0 in declaration order.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public enum DocumentFilter
    {
        ProductDetailsPage,
        Performance_Report,
        Unit_Drawing,
        Wiring_Diagrams,
        ControlsPage,
        Supplemental_Drawings_Report,
        End_Of_Line_Report
    }
}
