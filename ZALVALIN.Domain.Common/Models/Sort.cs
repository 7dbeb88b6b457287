/*
 * Pairs a sort direction with a key selector expression over an EntityBase-derived type T.
 */
using ZALVALIN.Domain.Common.Entities;
using System;
using System.Linq.Expressions;

namespace ZALVALIN.Domain.Common.Models
{
    public class Sort<T> where T : EntityBase
    {
        public SortDirection direction { get; set; }
        public Expression<Func<T, object>>  expression { get; set; }
    }
}
