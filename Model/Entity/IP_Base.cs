using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>An IP base entry (table IP_Base).</summary>
    public class IP_Base : Entity_Root
    {
    }
}
