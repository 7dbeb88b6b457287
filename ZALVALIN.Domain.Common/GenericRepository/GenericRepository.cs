/*
 * Generic EF Core repository over a single DbSet for any EntityBase type, sharing one DbContext
 * and one AutoMapper mapper. Queries that take an ISpecification go through ApplySpecification,
 * which hands the DbSet to SpecificationEvaluator, so the specification decides filtering and
 * shaping. Predicate overloads query the DbSet directly. Mapper overloads project to a DTO with
 * ProjectTo before running, using either the injected configuration or one passed in with
 * parameters. Add, Remove and Update only change tracker state; nothing is written until the
 * caller saves the shared context.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using ZALVALIN.Domain.Common.Entities;
using ZALVALIN.Domain.Common.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace ZALVALIN.Domain.Common.GenericRepository
{
    public class GenericRepository<T> : IGenericRepository<T> where T : EntityBase
    {
        private readonly DbContext context;
        private readonly IMapper mapper;
        /// <summary>
        /// Resolved once from context.Set&lt;T&gt;(), so T must be part of the context's model for
        /// any query here to work.
        /// </summary>
        private DbSet<T> dbSet;

        public GenericRepository(DbContext context, IMapper mapper)
        {
            this.context = context;
            this.mapper = mapper;
            this.dbSet = this.context.Set<T>();
        }
      
        /// <summary>
        /// FindAsync checks entities the context already tracks before querying, and returns null
        /// when nothing has that key.
        /// </summary>
        public async Task<T> GetById(int id)
        {
            return await this.dbSet.FindAsync(id);
        }

        /// <summary>
        /// Loads every row of the table into a list with no filter or paging.
        /// </summary>
        public async Task<IEnumerable<T>> GetAll()
        {
            return await this.dbSet.ToListAsync();
        }

        #region Mapper
        /// <summary>
        /// A null specification is passed on unchanged; SpecificationEvaluator decides what query
        /// results from it.
        /// </summary>
        public Task<List<T>> Find(ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).ToListAsync();
        }

        public Task<List<TDest>> Find<TDest>(ISpecification<T> specification = null)
        {
            // ProjectTo builds the DTO shape into the SQL, so only the mapped columns are selected
            // and the returned DTOs are not tracked.
            return ApplySpecification(specification).ProjectTo<TDest>(this.mapper.ConfigurationProvider).ToListAsync();
        }

        public Task<List<TDest>> Find<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null)
        {
            // Uses the caller's configuration instead of the injected mapper. Parameters supplies
            // values for parameterized expressions in that configuration.
            return ApplySpecification(specification).ProjectTo<TDest>(config, parameters).ToListAsync();
        }
        #endregion

        public async Task Add(T entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            await this.dbSet.AddAsync(entity);
        }

        /// <summary>
        /// Each entity is first marked Added through its context entry, and then AddRangeAsync adds
        /// the same instances, leaving them Added. With a null argument the loop is skipped and the
        /// later check throws.
        /// </summary>
        public async Task AddRange(IEnumerable<T> entities)
        {
            if (entities != null)
            {
                foreach (var entity in entities)
                {
                    this.context.Entry(entity).State = EntityState.Added;
                }
            }

            if (entities == null) throw new ArgumentNullException("entity");
            await this.dbSet.AddRangeAsync(entities);
        }

        public void Remove(T entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            // Marks the entity Deleted for the next save. An untracked entity is attached first,
            // and one still in the Added state is simply detached.
            this.dbSet.Remove(entity);
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            if (entities == null) throw new ArgumentNullException("entity");
            this.dbSet.RemoveRange(entities);
        }

        /// <summary>
        /// Attach begins tracking the detached entity, and setting Modified flags every property,
        /// so the save updates all columns. Attach throws if another instance with the same key is
        /// already tracked.
        /// </summary>
        public void Update(T entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            this.dbSet.Attach(entity);
            this.context.Entry(entity).State = EntityState.Modified;
        }

        /// <summary>
        /// Counts matching rows in the database and tests for more than zero.
        /// </summary>
        public async Task<bool> Contains(ISpecification<T> specification = null)
        {
            return await Count(specification) > 0;
        }

        public async Task<bool> Contains(Expression<Func<T, bool>> predicate)
        {
            return await Count(predicate) > 0;
        }

        public async Task<int> Count(ISpecification<T> specification = null)
        {
            return await ApplySpecification(specification).CountAsync();
        }

        /// <summary>
        /// With a nullable int selector, MaxAsync returns null when no rows match instead of
        /// throwing.
        /// </summary>
        public async Task<int?> Max(Expression<Func<T, int?>> maxExpression, ISpecification<T> specification = null)
        {
            return await ApplySpecification(specification).MaxAsync(maxExpression);
        }

        /// <summary>
        /// Bypasses the specification evaluator and filters the DbSet directly.
        /// </summary>
        public async Task<int> Count(Expression<Func<T, bool>> predicate)
        {
            return await this.dbSet.Where(predicate).CountAsync();
        }

        /// <summary>
        /// Returns null when nothing matches and throws InvalidOperationException when more than
        /// one row matches.
        /// </summary>
        public async Task<T> SingleOrDefault(Expression<Func<T, bool>> predicate)
        {
            return await this.dbSet.SingleOrDefaultAsync(predicate);
        }

        public Task<T> SingleOrDefault(ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).SingleOrDefaultAsync();
        }

        #region Mapper
        public Task<TDest> SingleOrDefault<TDest>(ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).ProjectTo<TDest>(this.mapper.ConfigurationProvider).SingleOrDefaultAsync();
        }

        public Task<TDest> SingleOrDefault<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).ProjectTo<TDest>(config, parameters).SingleOrDefaultAsync();
        }
        #endregion

        /// <summary>
        /// Returns the first match or null. With no ordering applied, which matching row comes back
        /// is not fixed.
        /// </summary>
        public async Task<T> FirstOrDefault(Expression<Func<T, bool>> predicate)
        {
            return await this.dbSet.FirstOrDefaultAsync(predicate);
        }

        public Task<T> FirstOrDefault(ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).FirstOrDefaultAsync();
        }

        #region Mapper
        public Task<TDest> FirstOrDefault<TDest>(ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).ProjectTo<TDest>(this.mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        public Task<TDest> FirstOrDefault<TDest>(MapperConfiguration config, object parameters = null, ISpecification<T> specification = null)
        {
            return ApplySpecification(specification).ProjectTo<TDest>(config, parameters).FirstOrDefaultAsync();
        }
        #endregion

        /// <summary>
        /// Every specification-based query starts from the DbSet as IQueryable, so the composed
        /// query still runs in the database when the async operator executes.
        /// </summary>
        private IQueryable<T> ApplySpecification(ISpecification<T> spec)
        {
            return SpecificationEvaluator<T>.GetQuery(this.dbSet.AsQueryable(), spec);
        }
    }
}
