using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A database backup (table DBBackUpInfo).</summary>
    public class DBBackUp : Entity_Root
    {
    }
}
