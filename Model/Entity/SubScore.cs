/*
 * Holds an ID card number and a nullable date and time for one sub score.
 */
using System;
using Framework.Model;

namespace BELDARIO.Exam.Model.Entity
{
    /// <summary>A sub score (table SubScore).</summary>
    public class SubScore : Entity_Root
    {
        public string IDCardNumber { get; set; }
        public DateTime? DateTime { get; set; }
    }
}
