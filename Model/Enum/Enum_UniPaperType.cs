namespace BELDARIO.Exam.Enum
{
    /// <summary>The kind of a paper (column Papers.PaperType).</summary>
    public enum Enum_UniPaperType
    {
        Normal = 0,
        UniProblemDetail = 1
    }
}
