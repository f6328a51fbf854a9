/*
 * Describes a group or area row with two area codes, a parent reference, a path, a name and a
 * status.
 */
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A group or area (table b_group).</summary>
    public class ComGroup : Entity_Root
    {
        public string GovernAreaCode { get; set; }
        public string AreaCode { get; set; }
        /// <summary>
        /// Parent_ID is a nullable int, so a group with no parent can hold null.
        /// </summary>
        public int? Parent_ID { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public int? Status { get; set; }
    }
}
