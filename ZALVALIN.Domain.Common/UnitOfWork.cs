/*
 * Wraps one Entity Framework Core DbContext that derived units of work share. Complete saves its
 * pending changes, ExecWithStoreProcedureAsync runs raw SQL through it, and Dispose disposes it.
 */
using Microsoft.EntityFrameworkCore;
using ZALVALIN.Domain.Common.Interfaces;

namespace ZALVALIN.Domain.Common
{
    public abstract class UnitOfWork : IUnitOfWork
    {
        protected readonly DbContext context;

        protected UnitOfWork(DbContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns the number of state entries written to the database.
        /// </summary>
        public Task<int> Complete()
        {
            return context.SaveChangesAsync();
        }

        public Task<int> ExecWithStoreProcedureAsync(string command, params object[] parameters)
        {
            return context.Database.ExecuteSqlRawAsync(command, parameters);
        }

        public void Dispose()
        {
            context.Dispose();
        }
    }
}
