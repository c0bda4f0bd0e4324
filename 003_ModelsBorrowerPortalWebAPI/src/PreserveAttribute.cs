/*
 * Marker attribute that can be applied to any target. It holds two flags and contains no logic.
 */
using System;

namespace Models.BorrowerPortal.WebAPI
{
    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {

        /// <summary>
        /// A public field rather than a property, which still lets attribute usages set it by name,
        /// as in AllMembers = true.
        /// </summary>
        public bool AllMembers;

        public bool Conditional { get; set; }
    }
}
