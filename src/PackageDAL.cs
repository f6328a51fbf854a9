/*
 * Binds Package entities to the Package table and pairs six names with columns.
 * NotResultPackageImportState and ImportState both map to ResultPackageImportState, and
 * GenerateState maps to ExamPackageGenerateState.
 */
using Framework.SQL;

using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    public class PackageDAL : DAL_Root<BELDARIO.Exam.Model.Entity.Package>
    {
        static readonly string tableName = "Package";

        public PackageDAL()
            : base(tableName)
        {
            this.Map("ExamRoomIDs", "ExamRoomID");
            this.Map("NotResultPackageImportState", "ResultPackageImportState");
            this.Map("GenerateState", "ExamPackageGenerateState");
            this.Map("ImportState", "ResultPackageImportState");
            this.Map("DownloadStates", "DownloadState");
            this.Map("UploadStates", "UploadState");


        }
    }
}
