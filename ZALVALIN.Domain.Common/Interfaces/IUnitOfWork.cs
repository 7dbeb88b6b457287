/*
 * Disposable unit of work that runs a stored-procedure command with parameters and offers
 * Complete; both return an integer task.
 */
using System;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Common.Interfaces
{
   public interface IUnitOfWork : IDisposable
   {
    Task<int> ExecWithStoreProcedureAsync(string command, params object[] parameters);
    Task<int> Complete();
   }
}
