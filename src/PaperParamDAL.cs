/*
 * Binds PaperParamBasic entities to the PaperParam table and the view_PaperParam view; a helper
 * pairs both Name and SolutionNameKeyWords with ParamName, and IdIsNot with id.
 */
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;
using BELDARIO.Exam.Model.Filter;

namespace BELDARIO.Exam.SQLServerDAL
{
  public  class PaperParamDAL:DAL_Root<PaperParamBasic>
    {
        public PaperParamDAL():base("PaperParam","view_PaperParam")
        {
            Init_BizAndPhi();
        }
        private void Init_BizAndPhi()
        {
            
            this.Map("Name", "ParamName");
            this.Map("SolutionNameKeyWords", "ParamName");
            this.Map("IdIsNot", "id");
        }
    }
}
