using System;

namespace Framework.Model
{
    /// <summary>
    /// Marks a property that is read when a result set has its column but never written.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExtendAttribute : Attribute
    {
    }
}
