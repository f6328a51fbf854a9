/*
 * Gives data access to school records in the JCXX0101 table. Its columns carry short coded names,
 * so nearly every model property is paired with its column here.
 */
using BELDARIO.Exam.Model.Entity;
using Framework.SQL;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class SchoolDAL : DAL_Root<School>
    {
        public SchoolDAL() : base("JCXX0101")
        {
            // Id, Id_NE and Ids all use the id column, and Code and Codes both use XXDM, so each
            // of these filter forms reaches the same column.
            Map("Id", "id");
            Map("Id_NE", "id");
            Map("Code", "XXDM");
            Map("Codes", "XXDM");
            Map("Name", "XXMC");
            Map("EnglishName", "XXYWMC");
            Map("Address", "XXDZ");
            Map("ZipCode", "XXYZBM");
            Map("RegionCode", "XZQHM");
            Map("FoundedDate", "JXNY");
            Map("SchoolDay", "XQR");
            Map("HoldTypeCode", "XXBXLXM");
            Map("OrganizerCode", "XXJBZM");
            Map("CompenentAuthoritiesCode", "XXZGBMM");
            Map("LegalRepresentativeNo", "FDDBRH");
            Map("LegalCertificateNo", "FRZSH");
            Map("PrincipalJobNo", "XZGH");
            Map("PrincipalName", "XZXM");
            Map("PartyCommitteePrincipalJobNo", "DWFZRH");
            Map("OrganizationCode", "ZZJGM");
            Map("Phone", "LXDH");
            Map("Fax", "CZDH");
            Map("Email", "DZXX");
            Map("HomePage", "ZYDZ");
            Map("History", "LSYG");
            Map("Ids", "id");
            Map("SchoolIDs", "SchoolID");
            // GroupId is the only name here whose column carries a B_ prefix.
            Map("GroupId", "B_GroupID");
        }
    }
}
