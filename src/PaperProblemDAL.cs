/*
 * Reads PaperProblem rows from view_generateView, with null given as the table, and maps KPIds,
 * ID_NotIn and ProblemTypeId to kpid, ProblemID and ItemType.
 */
using System.Data;
using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
  public  class PaperProblemDAL:DAL_Root<PaperProblem>
  {

      static string viewName = "view_generateView";
      public PaperProblemDAL()
          : base(null,viewName)
      {
          this.Map("KPIds","kpid");
          this.Map("ID_NotIn","ProblemID");
          this.Map("ProblemTypeId","ItemType");
      }
      /// <summary>
      /// Writes go through Save_Base with the view name as the target.
      /// </summary>
      public void Save(PaperProblem entity)
      {
          this.Save_Base(entity, viewName, CommandType.Text, false, null, false);          
      }
  }
}
