/*
 * Holds one school row: its codes, names, address, founding date, authority and organizer codes,
 * legal and principal numbers, contact details, home page and history, mostly as text.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A school (table JCXX0101).</summary>
    public class School : Entity_Root
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string EnglishName { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string RegionCode { get; set; }
        public DateTime? FoundedDate { get; set; }
        public string SchoolDay { get; set; }
        public string HoldTypeCode { get; set; }
        public string OrganizerCode { get; set; }
        public string CompenentAuthoritiesCode { get; set; }
        public string LegalRepresentativeNo { get; set; }
        public string LegalCertificateNo { get; set; }
        public string PrincipalJobNo { get; set; }
        public string PrincipalName { get; set; }
        public string PartyCommitteePrincipalJobNo { get; set; }
        public string OrganizationCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string HomePage { get; set; }
        public string History { get; set; }
        /// <summary>
        /// GroupId is a nullable int beside the text codes and refers to a group by its int id.
        /// </summary>
        public int? GroupId { get; set; }
        /// <summary>
        /// SchoolID is a nullable int kept alongside Code, so the school has both a text code and
        /// an int id, and either may be missing.
        /// </summary>
        public int? SchoolID { get; set; }
    }
}
