/*
 * XML-serializable summary of an earlier loan. It carries identifiers, amount, borrower and
 * co-borrower names, subject property address, current status and last completed milestone.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Models.BorrowerPortal.WebAPI
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PreviousLoan
    {

        public string LoanGuid { get; set; }

        public string LoanNumber { get; set; }

        /// <summary>
        /// The three dates are nullable, so an absent date can be told apart from
        /// DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> LoanCreationDateTime { get; set; }

        public Nullable<System.DateTime> LosUpdatedDateTime { get; set; }

        /// <summary>
        /// Unlike the dates, the amount is not nullable, so an unset loan reads as 0.
        /// </summary>
        public decimal LoanAmount { get; set; }

        public string BorrowerFirstName { get; set; }

        public string BorrowerLastName { get; set; }

        public string CoBorrowerFirstName { get; set; }

        public string CoBorrowerLastName { get; set; }

        public string SubjectPropertyStreetAddress { get; set; }

        public string SubjectPropertyCity { get; set; }

        public string SubjectPropertyState { get; set; }

        /// <summary>
        /// Stored as a string, which keeps leading zeros that a numeric type would drop.
        /// </summary>
        public string SubjectPropertyZip { get; set; }

        public string CurrentLoanStatus { get; set; }

        public string LastCompletedMilestone { get; set; }

        public Nullable<System.DateTime> DocumentDate { get; set; }
    }
}
