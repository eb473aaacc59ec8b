/*
 * Data shapes for a document reply and its request. DocumentResponse carries a total count, a list
 * of Result records and a Response. Each Result describes one product offering with its attached
 * documents (DocOfferingDetail) and its grouped attributes (ModelMetadata, each holding Metadata
 * entries). DocumentRequest lists the brands and internal reference ids to ask for. Every member
 * is an auto-property with no logic, so unset lists stay null and unset bools, ints and dates keep
 * their defaults; members typed object put no constraint on the value's shape.
 */
using System;
using System.Collections.Generic;
namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class DocumentResponse
    {
        /// <summary>
        /// total is set on its own, and nothing here keeps it equal to results.Count.
        /// </summary>
        public int total { get; set; }
        public object ModelBrands { get; set; }
        public List<Result> results { get; set; }
        public Response response { get; set; }
    }

    /// <summary>
    /// Every field, DocFileSize included, is a string, so numeric use such as comparing file sizes
    /// needs parsing first.
    /// </summary>
    public class DocOfferingDetail
    {
        public string DocAudience { get; set; }
        public string DocBrand { get; set; }
        public string DocDescription { get; set; }
        public string DocDocumentCategory { get; set; }
        public string DocDocumentName { get; set; }
        public string DocExternalID { get; set; }
        public string DocFileName { get; set; }
        public string DocFileSize { get; set; }
        public string DocJALBERIOLanguage { get; set; }
        public string DocJALBERIOReferenceNumber { get; set; }
        public string DocLiteratureType { get; set; }
        public string DocOCDocumentID { get; set; }
        public string DocPrimaryImage { get; set; }
        public object DocReviewer { get; set; }
        public string DocSecurityGrouping { get; set; }
        public string DocSFDCId { get; set; }
        public string DocSourceSystem { get; set; }
        public string DocStatus { get; set; }
        public string DocURL { get; set; }
    }

    /// <summary>
    /// A value may sit in ValueNumber, ValueText, ValueTextArea, ValueCheckBox or ValueOption, and
    /// nothing here ties Type to one of them. ValueCheckBox defaults to false, so an unset box and
    /// an unchecked one look the same.
    /// </summary>
    public class Metadata
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string SFDCID { get; set; }
        public string Type { get; set; }
        public object ValueNumber { get; set; }
        public string ValueText { get; set; }
        public string ValueTextArea { get; set; }
        public object UnitofMeasure { get; set; }
        /// <summary>
        /// Sequence is text, so an ordinal sort puts "10" before "9"; parse it to order
        /// numerically. ModelMetadata.Sequence and Result.SortOrder are also text.
        /// </summary>
        public string Sequence { get; set; }
        public bool ValueCheckBox { get; set; }
        public List<object> ValueOption { get; set; }
    }

    public class ModelMetadata
    {
        public string Groupname { get; set; }
        public string Sequence { get; set; }
        public List<Metadata> Metadata { get; set; }
    }

    public class Result
    {
        public bool AppliedChannel { get; set; }
        public string Audience { get; set; }
        public string Brand { get; set; }
        public string Category { get; set; }
        public string CategoryRecord { get; set; }
        public string Certifications { get; set; }
        public bool Commercial { get; set; }
        public string CompressorWarranty { get; set; }
        public bool Configurable { get; set; }
        public object CurrencyIsoCode { get; set; }
        /// <summary>
        /// DateLastReviewed and DateToBeReviewed are non-nullable, so an unset date reads as
        /// DateTime.MinValue. LastReviewDate and ReviewDueDate, by contrast, are untyped objects.
        /// </summary>
        public DateTime DateLastReviewed { get; set; }
        public DateTime DateToBeReviewed { get; set; }
        public string EfficiencyRatings { get; set; }
        public bool EnergyStarCompliant { get; set; }
        public bool ExtCommercial { get; set; }
        public string Family { get; set; }
        public string FamilyRecord { get; set; }
        public object FDBGUID { get; set; }
        public string HeatExchangerWarranty { get; set; }
        public object Industries { get; set; }
        public string InternalReferenceID { get; set; }
        public bool IsOffering { get; set; }
        public string JALBERIOLanguage { get; set; }
        public object LastReviewDate { get; set; }
        public string LongDescription { get; set; }
        public bool ManufacturedHousing { get; set; }
        public object Manufacturer { get; set; }
        public object MHSort { get; set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public string NominalCapacity { get; set; }
        public string Offering { get; set; }
        public string OfferingRecord { get; set; }
        public string PartsWarranty { get; set; }
        public string ProductBenefits { get; set; }
        public object ProductCatalogDescription1 { get; set; }
        public object ProductCatalogDescription2 { get; set; }
        public object ProductCatalogDescription3 { get; set; }
        public object ProductCatalogDescription4 { get; set; }
        public object ProductDetailDescription { get; set; }
        public object ProductFeaturesBenefits { get; set; }
        public string ProductLine { get; set; }
        public string ProductSME { get; set; }
        public object ProductType { get; set; }
        public bool Residential { get; set; }
        public object ReviewCycleTimeframe { get; set; }
        public object ReviewDueDate { get; set; }
        public object ReviewedBy { get; set; }
        public object Reviewer { get; set; }
        public string SecurityGrouping { get; set; }
        public string SFDCId { get; set; }
        public string ShortDescription { get; set; }
        public string SortOrder { get; set; }
        public string Status { get; set; }
        public string TemplateSelections { get; set; }
        public string Title { get; set; }
        public string Version { get; set; }
        public bool HiddenFromUI { get; set; }
        public object Tools { get; set; }
        /// <summary>
        /// Documents and metadata groups nest here, and both lists are null when unset, so check
        /// them before iterating.
        /// </summary>
        public List<DocOfferingDetail> DocOfferingDetail { get; set; }
        public object ContactInfo { get; set; }
        public List<ModelMetadata> ModelMetadata { get; set; }
    }

    /// <summary>
    /// pBrand and pInternalReferenceId are separate lists; nothing here requires them to have
    /// matching lengths or pairs them by index.
    /// </summary>
    public class DocumentRequest
    {
        public List<string> pBrand { get; set; }
        public List<string> pInternalReferenceId { get; set; }
    }
}
