/*
 * Builds a query specification that matches items whose name or itemCode contains the search text,
 * and loads each item's ItemGroup along with it.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;


namespace ZALVALIN.Domain.Desktop.Specification
{
    public class FilterItemsSpecification : BaseSpecifcation<Item>
    {
        public FilterItemsSpecification(string searchText) : base(e => e.name.Contains(searchText)
            || e.itemCode.Contains(searchText))
        {
            AddInclude(e => e.ItemGroup);
        }
    }
}
