using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A custom IP range (table CustomIpBase).</summary>
    public class CustomIpBase : Entity_Root
    {
    }
}
