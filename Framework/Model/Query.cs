using System.Collections.Generic;

namespace Framework.Model
{
    /// <summary>
    /// One condition: the property name (with its suffix, e.g. Id_NE) and the value.
    /// </summary>
    public class Criterion
    {
        public string propertyName;
        public object value;

        public Criterion(string propertyName, object value)
        {
            this.propertyName = propertyName;
            this.value = value;
        }
    }

    public class OrderByClause
    {
        public string propertyName;
        public bool ascending;

        public OrderByClause(string propertyName, bool ascending)
        {
            this.propertyName = propertyName;
            this.ascending = ascending;
        }
    }

    /// <summary>
    /// The criteria, all joined by AND, and the order of the rows.
    /// </summary>
    public class Query
    {
        public List<Criterion> AndCriterias { get; } = new List<Criterion>();
        public List<OrderByClause> OrderByClauses { get; } = new List<OrderByClause>();

        public void AddAndCriterion(Criterion criterion)
        {
            AndCriterias.Add(criterion);
        }

        public void AddOrderByClause(OrderByClause orderByClause)
        {
            OrderByClauses.Add(orderByClause);
        }
    }

    /// <summary>
    /// Base of the filters: each property that is not null becomes a criterion of its name.
    /// </summary>
    public abstract class Filter_Root
    {
        public Query ConvertToQuery()
        {
            var query = new Query();
            foreach (var property in GetType().GetProperties())
            {
                var value = property.GetValue(this);
                if (value != null)
                {
                    query.AddAndCriterion(new Criterion(property.Name, value));
                }
            }
            return query;
        }
    }
}
