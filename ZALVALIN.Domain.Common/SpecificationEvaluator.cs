/*
 * Applies an ISpecification to a starting IQueryable in a fixed order: filter, ascending sort,
 * descending sort, grouping, paging, then includes. A null specification returns the input query
 * unchanged, and each unset part is skipped. The result is still a deferred query, so nothing runs
 * until the caller enumerates it.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Common
{
    public class SpecificationEvaluator<TEntity> where TEntity : class
    {
        public static IQueryable<TEntity> GetQuery(IQueryable<TEntity> inputQuery, 
                                                   ISpecification<TEntity> spec)
        {
            var query = inputQuery;

            if (spec != null)
            {
                if (spec.Criteria != null)
                {
                    query = query.Where(spec.Criteria);
                }

                if (spec.OrderBy != null)
                {
                    if (spec.ThenBy != null)
                    {
                        var temporaryQuerable = query.OrderBy(spec.OrderBy);

                        // Aggregate chains one ThenBy per key onto the ordered query, so keys [Id,
                        // Date] give OrderBy(key).ThenBy(Id).ThenBy(Date); an empty array leaves
                        // only OrderBy.
                        query = spec.ThenBy.Aggregate(temporaryQuerable,
                                            (current, order) => current.ThenBy(order));
                    }
                    else
                    {
                        query = query.OrderBy(spec.OrderBy);
                    }
                }

                // OrderByDescending starts a new ordering, so when both sort keys are set, this
                // descending key becomes the primary sort.
                if (spec.OrderByDescending != null)
                {
                    if (spec.ThenByDescending != null)
                    {
                        var temporaryQuerable = query.OrderByDescending(spec.OrderByDescending);

                        query = spec.ThenByDescending.Aggregate(temporaryQuerable,
                                            (current, order) => current.ThenByDescending(order));
                    }
                    else
                    {
                        query = query.OrderByDescending(spec.OrderByDescending);
                    }
                }

                if (spec.GroupBy != null)
                {
                    // SelectMany flattens the groups back into TEntity rows, so the query keeps
                    // its element type.
                    query = query.GroupBy(spec.GroupBy)
                                .SelectMany(x => x);
                                
                }


                if (spec.IsPagingEnabled == true)
                {
                       // Runs after sorting and grouping, so the page is cut from the arranged
                       // result.
                       query = query.Skip(spec.Skip)
                                .Take(spec.Take);
                }


                //Select multi level in single query
                //Better performance
                query = spec.Includes.Aggregate(query, (current, include) => current.Include(include));
                // Each function receives the query built so far and returns it with its own
                // Include and ThenInclude chain added.
                query = spec.IncludesWithThenBy.Aggregate(query, (current, include) => include(current));



            }

            return query;
        }
    }
}
