/*
 * Stores papers with their problem details. FindBy reads the paper from view_Paper and then fills
 * ProbsCollection through PaperDetailsDAL, while Add, Save and Remove each run in a ReadCommitted
 * TransactionScope so the paper row and its dependent rows change as one unit. Add inserts the
 * paper first to get its id and stamps that id on each detail, Save replaces the stored details
 * only when new ones are supplied, and Remove can first delete the paper's problems.
 */
using System.Collections.Generic;

using Framework.SQL;

using BELDARIO.Exam.Model.Entity;
using System.Data;

using System.Transactions;
using Framework.Model;
using BELDARIO.Exam.Model.Filter;
using BELDARIO.Exam.Enum;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class PaperDAL : DAL_Root<Paper>
    {
        static readonly string tableName = "Papers";

        static readonly string view_Brief = "view_Paper";

        /// <summary>
        /// Pairs six names with Papers columns, e.g. TitleKeyWords with PaperName and
        /// CreateTimeRange with CreatedTime.
        /// </summary>
        public PaperDAL()
            : base(tableName, view_Brief)
        {
            this.Map("TitleKeyWords", "PaperName");
            this.Map("Ids", "ID");
            this.Map("RoomIDs", "RoomID");
            this.Map("LastEditorID", "LastEditor");
            this.Map("AuditorName", "Auditor");
            this.Map("CreateTimeRange","CreatedTime");
        }

        /// <summary>
        /// Returns null if no paper exists.
        /// </summary>
        public Paper FindBy(int id)
        {
            Paper paper = this.FindBy_Base(view_Brief, id);
            if (paper == null)
            {
                return null;
            }
            var query = new Query();
            query.AddAndCriterion(new Criterion("paperId", id));
            query.AddOrderByClause(new OrderByClause("InnerIndex", true));

            PaperDetailsDAL paperDetailsDAL = new PaperDetailsDAL();
            paper.ProbsCollection = paperDetailsDAL.FindBy(query) as List<PaperDetails>;
            return paper;
        }

        /// <summary>
        /// 使用本方法时，ID应该为NULL，SQLServer会自动生成唯一ID
        /// </summary>
        public int Add(Paper entity, bool ignoreID = true)
        {
            // The paper and its details commit together or not at all.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                // Add_Base returns the new id, which every detail needs before it can be inserted.
                entity.Id = this.Add_Base(entity, tableName);
                PaperDetailsDAL paperDetailsDAL = new PaperDetailsDAL();

                // A null ProbsCollection throws here, and the paper row is rolled back.
                foreach (PaperDetails probDetail in entity.ProbsCollection)
                {
                    probDetail.PaperId = entity.Id;
                    paperDetailsDAL.Add(probDetail);
                }

                // Reached only if every insert succeeded; disposing an uncompleted scope rolls
                // back the paper and any details already added.
                scope.Complete();
            }
            // Set by Add_Base inside the scope, so it holds the new id.
            return entity.Id.Value;
        }

        /// <summary>
        /// Updates the paper row, then deletes all stored details of the paper and inserts the
        /// supplied ones, but only when ProbsCollection has items. A paper with 3 stored details
        /// saved with 2 ends with those 2, while a null or empty collection leaves the 3 as they
        /// were.
        /// </summary>
        public void Save(Paper entity)
        {
            // The paper row and the replaced details commit together or not at all.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                this.Save_Base(entity, tableName, CommandType.Text, false, null, false);
                if (entity.ProbsCollection != null && entity.ProbsCollection.Count != 0)
                {
                    //origin details
                    PaperDetailsDAL paperDetailsDAL = new PaperDetailsDAL();
                    Query query = new Query();
                    query.AddAndCriterion(new Criterion("paperID", entity.Id));
                    paperDetailsDAL.Remove(query);

                    //save the modified prob details
                    foreach (PaperDetails probDetail in entity.ProbsCollection)
                    {
                        probDetail.PaperId = entity.Id;
                        paperDetailsDAL.Add(probDetail);
                    }
                }
                scope.Complete();
            }
        }
        public void Remove(int id)
        {
            // Required joins a transaction the caller already holds, so the deletes then commit
            // only when that outer scope completes.
            var transOption = new TransactionOptions();
            transOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transOption))
            {
                // Read from the table inside the scope; if no row has this id, nothing is deleted
                // and Complete is not called.
                var paper = this.FindBy_Base(tableName, id);
                if(paper!=null)
                {
                    //sync-delete prob if papertype is uni
                    if(paper.PaperType==Enum_UniPaperType.UniProblemDetail)
                    {
                        // The paper's problems are deleted before the paper row, inside the same
                        // transaction.
                        var problemDAL = new ProblemDAL();
                        var filter =new Filter_Problem()
                        {
                            PaperID=id,
                        };
                        problemDAL.Remove(filter.ConvertToQuery());
                    }

                    this.Remove_Base(id, tableName);
                    scope.Complete();
                }
            }
        }
    }
}
