/*
 * Holds one user's account details, namely the names, registration and login dates and login
 * count. It adds personal details such as other names, birth data, identity and status codes, a
 * photo and ID numbers, plus the type, group, active flag and role ids.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A user (view View_AllUserInfo; written by procedures).</summary>
    public class UserInfo : Entity_Root
    {
        public string UserName { get; set; }
        public string RealName { get; set; }
        public DateTime? RegDate { get; set; }
        public int? LoginNum { get; set; }
        public DateTime? LastLoginDate { get; set; }
        public DateTime? CurrentLoginDate { get; set; }
        public string EnglishName { get; set; }
        public string SpellName { get; set; }
        public string OldName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlace { get; set; }
        public string NativePlace { get; set; }
        public string NationalityCode { get; set; }
        public string NationalDestinationCode { get; set; }
        public string IdentityTypeCode { get; set; }
        public string IdNumber { get; set; }
        public string MarriageStatusCode { get; set; }
        public string HongKongMacaoTaiwanAboardCode { get; set; }
        public string PoliticsStatusCode { get; set; }
        public string HealthyStatusCode { get; set; }
        public string ReligiousBeliefCode { get; set; }
        /// <summary>
        /// Photo holds raw image bytes and is null when no image is set.
        /// </summary>
        public byte[] Photo { get; set; }
        public string PersonNumber { get; set; }
        public string ValidIdCard { get; set; }
        /// <summary>
        /// IsSingleChildren is a nullable bool, so null means unset rather than false.
        /// </summary>
        public bool? IsSingleChildren { get; set; }
        public string BloodCode { get; set; }
        public int? Type { get; set; }
        public int? Group_ID { get; set; }
        public int? Active_Flag { get; set; }
        /// <summary>
        /// RoleIDs is a single string, so role ids arrive as one text value rather than as a list.
        /// </summary>
        public string RoleIDs { get; set; }
    }
}
