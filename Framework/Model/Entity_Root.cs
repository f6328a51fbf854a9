namespace Framework.Model
{
    /// <summary>
    /// Base of every entity: the key that the DAL reads and writes as Id.
    /// </summary>
    public abstract class Entity_Root
    {
        public int? Id { get; set; }
    }
}
