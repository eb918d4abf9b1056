using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GridViewHelper.Core;

namespace GridViewHelper.Core
{
    /// <summary>One page of a list, with what a pager needs to know of the whole.</summary>
    public class PagedList<T> : List<T>
    {
        public int PageIndex { get; private set; }
        public int TotalCount { get; private set; }

        public PagedList(IEnumerable<T> source, int pageIndex, int pageSize)
        {
            PageIndex = pageIndex;
            TotalCount = source.Count();
            AddRange(source.Skip(pageIndex * pageSize).Take(pageSize));
        }
    }
}

namespace GridViewHelper
{
    public static class PagedListExtensions
    {
        public static PagedList<T> ToPagedList<T>(this IQueryable<T> source, int pageIndex, int pageSize, string sortExpression)
        {
            return source.ToPagedList(pageIndex, pageSize, sortExpression, null);
        }

        /// <summary>Orders by the property named by sortExpression, descending when sort is "desc", then takes the page.</summary>
        public static PagedList<T> ToPagedList<T>(this IQueryable<T> source, int pageIndex, int pageSize, string sortExpression, string sort)
        {
            PropertyInfo property = typeof(T).GetProperty(sortExpression);
            IEnumerable<T> sorted = sort == "desc" ? source.AsEnumerable().OrderByDescending(x => property.GetValue(x, null)) : source.AsEnumerable().OrderBy(x => property.GetValue(x, null));
            return new PagedList<T>(sorted.ToList(), pageIndex, pageSize);
        }
    }
}
