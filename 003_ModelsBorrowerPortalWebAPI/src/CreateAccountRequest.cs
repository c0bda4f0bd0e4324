/*
 * Request body that pairs a list of borrowers with one loan application, plus an empty response
 * type.
 */
using System;
using System.Collections.Generic;
 

namespace Models.BorrowerPortal.WebAPI
{
    public class CreateAccountRequest
    {
        public List<user> Borrowers { get; set; }
        public loan_application LoanApplication { get; set; }
    }

    public class user
    {
    }

    public class loan_application
    {
        public string loan_type { get; set; }
        public string has_co_borrower { get; set; }

        /// <summary>
        /// A Guid rather than text, so an unset value is Guid.Empty instead of null.
        /// has_co_borrower, by contrast, is a free string.
        /// </summary>
        public Guid encompass_guid { get; set; }
        public string encompass_loan_number { get; set; }
        public bool submitted_to_encompass { get; set; }
        public bool completed { get; set; }
        public string language { get; set; }
    }

    public class CreateAccountResponse
    {
    }
}
