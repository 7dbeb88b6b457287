/*
 * Gathers the parts of a query on entity type T for SpecificationEvaluator to apply: a filter,
 * include paths, ascending or descending sort keys with secondary keys, a grouping key and paging.
 * Only the constructor can set the filter. Subclasses set everything else through the protected
 * Add and Apply methods. Each part stays unset (null, an empty list, or zero with paging off)
 * until such a call, and the evaluator skips every unset part.
 */
using ZALVALIN.Domain.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query;

namespace ZALVALIN.Domain.Common
{
    public class BaseSpecifcation<T> : ISpecification<T>
    {
        //##region Query execution strategy
        //Select single level only
        //Can hit huge performance penality if depth of navigate required is more
        public List<Expression<Func<T, object>>> Includes { get; } = new List<Expression<Func<T, object>>>();
        //Select multi level in single query execution
        //Better performing option
        public List<Func<IQueryable<T>, IIncludableQueryable<T, object>>> IncludesWithThenBy { get; } = new List<Func<IQueryable<T>, IIncludableQueryable<T, object>>>();
        //##endregion
        public bool IsPagingEnabled { get; private set; } = false;

        public BaseSpecifcation()
        {

        }
        public BaseSpecifcation(Expression<Func<T, bool>> criteria)
        {
            Criteria = criteria;
        }

        /// <summary>
        /// Read-only after construction; null means the evaluator adds no Where clause.
        /// </summary>
        public Expression<Func<T, bool>> Criteria { get; }

        public Expression<Func<T, Object>> OrderBy { get; private set; }

       


        /// <summary>
        /// Secondary ascending keys, applied in array order, and read only when OrderBy is set.
        /// </summary>
        public Expression<Func<T, Object>>[] ThenBy { get; private set; }

        public Expression<Func<T, object>> OrderByDescending { get; private set; }


        public Expression<Func<T, object>>[] ThenByDescending { get; private set; }

        public Expression<Func<T, object>> Select { get; private set; }

        public Expression<Func<T, object>> GroupBy { get; private set; }

        /// <summary>
        /// Take and Skip are read only when IsPagingEnabled is true, so a zero here does not
        /// produce an empty page.
        /// </summary>
        public int Take { get; private set; }

        public int Skip { get; private set; }



        protected void AddInclude(Expression<Func<T, object>> includeExpression)
        {
            Includes.Add(includeExpression);
        }

        protected void AddIncludeWithThenBy(Func<IQueryable<T>, IIncludableQueryable<T, object>> includeWithThenByExpression)
        {
            IncludesWithThenBy.Add(includeWithThenByExpression);
        }

        protected void AddOrderBy(Expression<Func<T, object>> orderByExpression, Expression<Func<T, object>>[] thenByExpression = null)
        {
            OrderBy = orderByExpression;

            // A null array keeps any ThenBy from an earlier call; a Name key with the array [Id]
            // sorts by Name, then Id.
            if (thenByExpression != null)
            {
                ThenBy = thenByExpression;
            }
        }

        protected void AddOrderByDescending(Expression<Func<T, object>> orderByDescExpression, Expression<Func<T, object>>[] thenByDescExpression = null)
        {
            OrderByDescending = orderByDescExpression;

            // Same rule as above: null keeps an earlier ThenByDescending array.
            if (thenByDescExpression != null)
            {
                ThenByDescending = thenByDescExpression;
            }
        }

        /// <summary>
        /// The evaluator groups by this key, then flattens the groups back into single rows.
        /// </summary>
        protected virtual void ApplyGroupBy(Expression<Func<T, object>> groupByExpression)
        {
            GroupBy = groupByExpression;
        }

        /// <summary>
        /// Also switches paging on, and nothing here turns it off again; ApplyPaging(20, 10) skips
        /// 20 rows and takes the next 10, the third page of ten.
        /// </summary>
        protected virtual void ApplyPaging(int skip, int take)
        {
            Skip           = skip;
            Take           = take;
            IsPagingEnabled = true;
        }
    }
}
