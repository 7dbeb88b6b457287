/*
 * Adds the PizzaToppings table's composite primary key and its two composite foreign keys during
 * table creation. Each column pair is built as an expression tree, because the column type is
 * known only as a generic parameter.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

#nullable disable

namespace ZALVALIN.DataAccess.SQLite.Migrations.StoreDb
{
    /// <inheritdoc />
    public partial class InitCreate
    {
        private static void PizzaToppingsConstraints<TColumns>(CreateTableBuilder<TColumns> table)
        {
            // Each key is an (Id, SyncId) pair, which matches the principal keys of Item and
            // ToppingsDetail.
            table.PrimaryKey("PK_PizzaToppings", Columns<TColumns>("Id", "SyncId"));

            table.ForeignKey(
                "FK_PizzaToppings_Item_itemId_itemSyncId",
                Columns<TColumns>("itemId", "itemSyncId"),
                principalTable: "Item",
                principalColumns: new[] { "Id", "SyncId" });

            table.ForeignKey(
                "FK_PizzaToppings_ToppingsDetail_ToppingsDetailId_ToppingsDetailSyncId",
                Columns<TColumns>("ToppingsDetailId", "ToppingsDetailSyncId"),
                principalTable: "ToppingsDetail",
                principalColumns: new[] { "Id", "SyncId" });
        }

        private static Expression<Func<TColumns, object>> Columns<TColumns>(string first, string second)
        {
            var x = Expression.Parameter(typeof(TColumns), "x");
            // Expression.Property throws when a name is not a property of TColumns.
            var firstColumn = Expression.Property(x, first);
            var secondColumn = Expression.Property(x, second);
            // The tuple type comes from the two property types, so the columns can have different
            // types.
            var pairType = typeof(Tuple<,>).MakeGenericType(firstColumn.Type, secondColumn.Type);
            var pair = Expression.New(
                pairType.GetConstructor(new[] { firstColumn.Type, secondColumn.Type }),
                firstColumn,
                secondColumn);
            // The result is x => new Tuple(x.first, x.second).
            return Expression.Lambda<Func<TColumns, object>>(pair, x);
        }
    }
}
