/*
 * Asks whether a loan exists, keyed by its Guid.
 */
using System;

namespace Models.BorrowerPortal.WebAPI
{
    public class DoesLoanExistRequest
    {

        public Guid encompass_guid { get; set; }
    }
}
