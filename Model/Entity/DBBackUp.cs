/*
 * Records one database backup by the full path of its file and the time it was taken.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A database backup (table DBBackUpInfo).</summary>
    public class DBBackUp : Entity_Root
    {
        public string FullBackUpFilePath { get; set; }
        public DateTime? BackUpTime { get; set; }
    }
}
