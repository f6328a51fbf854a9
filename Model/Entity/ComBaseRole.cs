using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A base role (table b_role).</summary>
    public class ComBaseRole : Entity_Root
    {
        public int? Group_Id { get; set; }
    }
}
