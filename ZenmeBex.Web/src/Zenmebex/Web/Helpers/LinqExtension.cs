/*
 * Sorts a queryable by a property named at run time by building x => x.Property and invoking
 * Queryable.OrderBy or OrderByDescending through reflection.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;


namespace ZenmeBex.Web.Helpers {
    public static class LinqExtension {

        public static IOrderedQueryable<TSource> OrderBy<TSource>(this IQueryable<TSource> query, string propertyName, string dir = "asc") {
            Type entityType = typeof(TSource);

            //Create x=>x.PropName
            PropertyInfo propertyInfo = entityType.GetProperty(propertyName);
            ParameterExpression arg = Expression.Parameter(entityType, "x");
            MemberExpression property = Expression.Property(arg, propertyName);
            var selector = Expression.Lambda(property, arg);

            string type = "OrderBy";
            // Only "desc", in any letter case, gives descending; any other value, null included,
            // sorts ascending.
            if (string.Equals(dir, "desc", StringComparison.InvariantCultureIgnoreCase)) {
                type = "OrderByDescending";
            }

            // Keeping the two-parameter overload excludes the one that takes a comparer.
            var useType = typeof(Queryable).GetMethods().Where(m => m.Name == type && m.IsGenericMethodDefinition).Where(m => m.GetParameters().ToList().Count == 2).Single();
            var useTypeGeneric = useType.MakeGenericMethod(new Type[]{entityType, propertyInfo.PropertyType});

            var ok = useTypeGeneric.Invoke(useType, new object[] {query, selector});

            return (IOrderedQueryable<TSource>)ok;
        }

    }
}
