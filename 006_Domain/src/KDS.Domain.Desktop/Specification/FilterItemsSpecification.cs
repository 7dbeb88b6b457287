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
        public FilterItemsSpecification(string searchText)
        {
            Criteria = e => e.ItemName.Contains(searchText) 
            || e.ReceiptName.Contains(searchText) 
            || e.ItemCode.Contains(searchText);
            AddInclude(e => e.Group);
        }
    }
}
