// Stand-in for the carrier's web-service proxy (ColissimoSimpleLabelSolution.SimpleLabelSolution):
// the label request classes with the members that QueryHelper sets, serializable by XmlSerializer.
// A "...Specified" flag is not sent itself: left false, it drops its value from the XML.
using System;
using System.Xml.Serialization;

namespace ColissimoSimpleLabelSolution.SimpleLabelSolution
{
    public class generateLabelGenerateLabelRequest
    {
        public string contractNumber;
        public string password;
        public generateLabelGenerateLabelRequestOutputFormat outputFormat;
        public generateLabelGenerateLabelRequestLetter letter;
    }

    public class generateLabelGenerateLabelRequestOutputFormat
    {
        public string outputPrintingType;
    }

    public class generateLabelGenerateLabelRequestLetter
    {
        public generateLabelGenerateLabelRequestLetterService service;
        public generateLabelGenerateLabelRequestLetterParcel parcel;
        public generateLabelGenerateLabelRequestLetterCustomsDeclarations customsDeclarations;
        public generateLabelGenerateLabelRequestLetterSender sender;
        public generateLabelGenerateLabelRequestLetterAddressee addressee;
    }

    public class generateLabelGenerateLabelRequestLetterService
    {
        public string productCode;
        public DateTime depositDate;
        public bool mailBoxPicking;
        public int transportationAmount;
        [XmlIgnore]
        public bool transportationAmountSpecified;
        public int totalAmount;
        [XmlIgnore]
        public bool totalAmountSpecified;
        public string orderNumber;
        public string commercialName;
    }

    public class generateLabelGenerateLabelRequestLetterParcel
    {
        public float weight;
        [XmlIgnore]
        public bool weightSpecified;
    }

    public class generateLabelGenerateLabelRequestLetterCustomsDeclarations
    {
        public bool includeCustomsDeclarations;
        public generateLabelGenerateLabelRequestLetterCustomsDeclarationsContents contents;
    }

    public class generateLabelGenerateLabelRequestLetterCustomsDeclarationsContents
    {
        [XmlElement("article")]
        public generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle[] article;
        public generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsCategory category;
    }

    public class generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle
    {
        public string description;
        public int quantity;
        public float weight;
        public float value;
        public string hsCode;
        public string originCountry;
    }

    public class generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsCategory
    {
        public int value;
    }

    public class generateLabelGenerateLabelRequestLetterSender
    {
        public string senderParcelRef;
        public generateLabelGenerateLabelRequestLetterSenderAddress address;
    }

    public class generateLabelGenerateLabelRequestLetterSenderAddress
    {
        public string companyName;
        public string line2;
        public string line3;
        public string countryCode;
        public string city;
        public string zipCode;
        public string language;
    }

    public class generateLabelGenerateLabelRequestLetterAddressee
    {
        public generateLabelGenerateLabelRequestLetterAddresseeAddress address;
    }

    public class generateLabelGenerateLabelRequestLetterAddresseeAddress
    {
        public string companyName;
        public string line1;
        public string line2;
        public string countryCode;
        public string city;
        public string zipCode;
        public string phoneNumber;
        public string mobileNumber;
        public string email;
        public string language;
    }
}
