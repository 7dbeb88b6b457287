/*
 * Query description passed to the repository methods. It bundles a filter, includes given either
 * as plain paths or as chains built with EF Core's includable queries, a primary order key with
 * follow-up keys in each direction, a grouping key, and Skip and Take with a flag that turns
 * paging on.
 */
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALVALIN.Domain.Common.Interfaces
{
    public interface ISpecification<T>
    {
        Expression<Func<T, bool>> Criteria { get; }
        List<Func<IQueryable<T>, IIncludableQueryable<T, object>>> IncludesWithThenBy { get; }

        List<Expression<Func<T, object>>> Includes { get; }

        Expression<Func<T, object>> OrderBy { get; }

        Expression<Func<T, object>>[] ThenBy { get; }

        Expression<Func<T, object>> OrderByDescending { get; }
        Expression<Func<T, object>>[] ThenByDescending { get; }

        Expression<Func<T, object>> GroupBy { get; }

        int Take { get; }
        int Skip { get; }
        bool IsPagingEnabled { get; }
    }
}
