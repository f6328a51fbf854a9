/*
 * Carries one campus row as string properties only, so the number, zip code, phone and fax are
 * kept as text and any of them may be null.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A campus (table JCXX0102).</summary>
    public class ComCampusBaseInfo : Entity_Root
    {
        public string CampusNumber { get; set; }
        public string CampusName { get; set; }
        public string CampusLocation { get; set; }
        public string CampusZipCode { get; set; }
        public string CampusPhoneNumber { get; set; }
        public string CampusFaxNumber { get; set; }
        public string CampusPrincipalNumber { get; set; }
    }
}
