/*
 * Repository contract over any EntityBase type. It offers lookup by id, fetch of all rows, Find by
 * specification, and Count, Contains, SingleOrDefault, FirstOrDefault and Max in both
 * specification and predicate forms. The TDest overloads return a projected type, either
 * implicitly or through a supplied AutoMapper MapperConfiguration plus a parameters object. Add
 * and AddRange return tasks, while Remove, RemoveRange and Update are synchronous. Each
 * specification parameter defaults to null.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Common.Interfaces
{
    public interface IGenericRepository<T> where T : EntityBase
    {

        Task<T> GetById(int id);

        Task<IEnumerable<T>> GetAll();
        Task<List<T>> Find(ISpecification<T> specification = null);
        Task<List<TDest>> Find<TDest>(ISpecification<T> specification = null);
        Task<List<TDest>> Find<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null);
        Task Add(T entity);

        Task AddRange(IEnumerable<T> entities);

        void Remove(T entity);

        void RemoveRange(IEnumerable<T> entities);

        void Update(T entity);

        Task<bool> Contains(ISpecification<T> specification = null);

        Task<bool> Contains(Expression<Func<T, bool>> predicate);

        Task<int> Count(ISpecification<T> specification = null);
        Task<int> Count(Expression<Func<T, bool>> predicate);

        Task<T> SingleOrDefault(Expression<Func<T, bool>> predicate);
        Task<T> SingleOrDefault(ISpecification<T> specification = null);
        Task<TDest> SingleOrDefault<TDest>(ISpecification<T> specification = null);
        Task<TDest> SingleOrDefault<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null);

        Task<T> FirstOrDefault(Expression<Func<T, bool>> predicate);
        Task<T> FirstOrDefault(ISpecification<T> specification = null);
        Task<TDest> FirstOrDefault<TDest>(ISpecification<T> specification = null);
        Task<TDest> FirstOrDefault<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null);

        /// <summary>
        /// The selector yields a nullable int, so the result is typed int? rather than int.
        /// </summary>
        Task<int?> Max(Expression<Func<T,int?>> maxExpression, ISpecification<T> specification = null);
    }
}
