/*
 * Defines the XML shapes of a batch-processing reply. Response is the root element and holds an
 * outcome pair (MajorType, MinorType), a message, two identifier sections, and string lists of
 * information, warnings and errors. BatchDocument and BatchDocumentPage describe a classified
 * document and its pages. Each Response member has a matching ...Specified flag, hidden from the
 * XML by XmlIgnore, which XmlSerializer reads to decide whether to write that element and sets
 * when it reads one. The batch types have no such flags, so their value-type members are always
 * written.
 */
using System;
using System.Xml.Serialization;


namespace Models.BorrowerPortal.WebAPI
{

    /// <summary>
    /// Serialized as a &lt;Response&gt; element in no namespace, and XmlRoot lets it stand as the
    /// document root.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Response
    {

        public MajorTypeEnum MajorType { get; set; }

        /// <summary>
        /// XmlSerializer writes MajorType only when this flag is true, and sets it to true when the
        /// element is read. A new instance leaves it false, so the outcome is dropped from the XML
        /// unless the flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MajorTypeSpecified { get; set; }

        public MinorTypeEnum MinorType { get; set; }

        /// <summary>
        /// A new Response holds MinorType 0, which maps to no XML name, so assign MinorType before
        /// setting this flag.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinorTypeSpecified { get; set; }

        public string ResultMessage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResultMessageSpecified { get; set; }

        public ResponsePartnerAuthentication PartnerAuthentication { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartnerAuthenticationSpecified { get; set; }

        public ResponseTranasactionIdentifiers TranasactionIdentifiers { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TranasactionIdentifiersSpecified { get; set; }

        /// <summary>
        /// Written as an &lt;Information&gt; wrapper with one &lt;Information&gt; child per string,
        /// and no nil element is written for a null entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Information", IsNullable = false)]
        public string[] Information { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InformationSpecified { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("Warning", IsNullable = false)]
        public string[] Warnings { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WarningsSpecified { get; set; }

        /// <summary>
        /// Same wrapper pattern, with &lt;Errors&gt; holding &lt;Error&gt; children. As with every
        /// list here, ErrorsSpecified must also be true or the whole list is left out.
        /// </summary>
        [XmlArrayItem("Error", IsNullable = false)]
        public string[] Errors { get; set; }

        [XmlIgnore]
        public bool ErrorsSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BatchDocument
    {

        public string Identifier { get; set; }

        public string Type { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Both confidence values are decimal, so they serialize as exact decimal text with no
        /// binary floating-point rounding.
        /// </summary>
        public decimal Confidence { get; set; }

        public decimal ConfidenceThreshold { get; set; }

        public bool Valid { get; set; }

        public bool Reviewed { get; set; }

        public string ErrorMessage { get; set; }

        public string DocumentDisplayInfo { get; set; }

        /// <summary>
        /// Serialized as &lt;DocumentLevelFields&gt; holding &lt;DocumentLevelField&gt; children.
        /// The field type has no members, so each child is an empty element.
        /// </summary>
        [XmlArrayItem("DocumentLevelField", IsNullable = false)]
        public BatchDocumentDocumentLevelField[] DocumentLevelFields { get; set; }

        /// <summary>
        /// Each page becomes a &lt;Page&gt; child inside a &lt;Pages&gt; wrapper, and its own field
        /// list nests one level deeper in the same way.
        /// </summary>
        [XmlArrayItem("Page", IsNullable = false)]
        public BatchDocumentPage[] Pages { get; set; }

        public string MultiPagePdfFile { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BatchDocumentPage
    {

        public string Identifier { get; set; }

        public string OldFileName { get; set; }

        public string NewFileName { get; set; }

        [XmlArrayItem("PageLevelField", IsNullable = false)]
        public BatchDocumentPagePageLevelField[] PageLevelFields { get; set; }

        public string HocrFileName { get; set; }

        public string ThumbnailFileName { get; set; }

        public string DisplayFileName { get; set; }

        public string OCRInputFileName { get; set; }

        public string Direction { get; set; }

        public bool IsRotated { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponsePartnerAuthentication
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseTranasactionIdentifiers
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BatchDocumentDocumentLevelField
    {
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BatchDocumentPagePageLevelField
    {
    }

    /// <summary>
    /// No explicit values are given, so Failure is 0, and that is what a new Response holds.
    /// </summary>
    public enum MajorTypeEnum
    {

        [System.Xml.Serialization.XmlEnumAttribute("Failure")]
        Failure,

        [System.Xml.Serialization.XmlEnumAttribute("Success")]
        Success,
    }

    public enum MinorTypeEnum
    {

        [System.Xml.Serialization.XmlEnumAttribute("Complete")]
        Complete = 1,

        /// <summary>
        /// The XML text contains a space, so the element reads "Import Error" even though the
        /// member name has none.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("Import Error")]
        ImportError = 2,

        [System.Xml.Serialization.XmlEnumAttribute("Processing")]
        Processing = 3,
    }
}
