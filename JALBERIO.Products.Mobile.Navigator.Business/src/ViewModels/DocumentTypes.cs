namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    /// <summary>
    /// The trailing codes name the category in which each type is listed. STARTUP_FILES has no
    /// code. UNIT_DRAWING is a separate value from WEIGHTS_RIGGING even though both are described
    /// as Unit Drawing.
    /// </summary>
    public enum DocumentTypes
    {
        PRODUCT_DRAWINGS,  // OPTIONS DOCUMENT TYPE FOR OTHER METHODS                  KPI
        INSTALL_OPERATIONS,  // OPTIONS INSTALLATION AND OPERATIONS                      OPI
        ENGINEERING_GUIDE,  // OPTIONS Catalog(engineering)                             SEDT
        WIRING_DIAGRAMS,  // OTHER Wiring Diagram                                       WD
        WEIGHTS_RIGGING,  // OPTIONS Unit Drawing                                       UD
        CONTROL_FILES,  // OTHER YCAS and MTCM Control Vendor File Downloads             CV
        STARTUP_FILES,
        UNIT_DRAWING, // Add new document type UNIT_DRAWING for OPTIONS Unit Drawing  
        END_OF_LINE_REPORT, // Add new document type END_OF_LINE_REPORT for OPTIONS End of Line Report
        PERFORMANCE_REPORT // Add new document type PERFORMANCE_REPORT for OPTIONS Performance Report          RF
    }
}
