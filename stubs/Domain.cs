// Stand-in for ABP's Volo.Abp.Ddd.Domain, Volo.Abp.MultiTenancy, Volo.Abp.Data and Volo.Abp.EntityFrameworkCore, not
// served here: entities, repositories over EF Core, and the current tenant's data filter.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        IRepository<TEntity, TKey> AsyncExecuter => this;
        Task<T> FirstOrDefaultAsync<T>(IQueryable<T> query);
        Task<List<T>> ToListAsync<T>(IQueryable<T> query);
        Task<int> CountAsync<T>(IQueryable<T> query);
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<List<TEntity>> GetListAsync();
        Task<TEntity> GetAsync(TKey id);
        Task<TEntity> InsertAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(TKey id);
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TEntity, TKey>(DbContext dbContext, CurrentTenant currentTenant, DataFilter dataFilter)
        : IRepository<TEntity, TKey> where TEntity : Entity<TKey>
    {
        public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> query) => query.FirstOrDefaultAsync();
        public Task<List<T>> ToListAsync<T>(IQueryable<T> query) => query.ToListAsync();
        public Task<int> CountAsync<T>(IQueryable<T> query) => query.CountAsync();

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            IQueryable<TEntity> query = dbContext.Set<TEntity>();
            var tenantId = currentTenant.Id;
            if (typeof(IMultiTenant).IsAssignableFrom(typeof(TEntity)) && dataFilter.IsEnabled<IMultiTenant>())
            {
                query = query.Where(e => ((IMultiTenant)e).TenantId == tenantId);
            }
            return Task.FromResult(query);
        }

        public async Task<List<TEntity>> GetListAsync() => await (await GetQueryableAsync()).ToListAsync();

        public async Task<TEntity> GetAsync(TKey id) =>
            await (await GetQueryableAsync()).FirstOrDefaultAsync(e => e.Id.Equals(id))
            ?? throw new BadHttpRequestException($"There is no {typeof(TEntity).Name} with id {id}", 404);

        /// <summary>
        /// ABP's repository saves when the unit of work completes unless autoSave is true; here
        /// insert, update and delete each save at once.
        /// </summary>
        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            dbContext.Add(entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }

        /// <summary>The entity is tracked, so saving is enough.</summary>
        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task DeleteAsync(TKey id)
        {
            // Unlike ABP, which returns quietly when no entity has the id, this throws GetAsync's
            // 404.
            dbContext.Remove(await GetAsync(id));
            await dbContext.SaveChangesAsync();
        }
    }
}

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }

    public class CurrentTenant : ISingletonDependency
    {
        private readonly AsyncLocal<Guid?> _id = new();
        public Guid? Id => _id.Value;

        public IDisposable Change(Guid? id)
        {
            var parentId = Id;
            _id.Value = id;
            return new DisposeAction(() => _id.Value = parentId);
        }
    }
}

namespace Volo.Abp.Data
{
    public class DataFilter : ISingletonDependency
    {
        public IDisposable Disable<TFilter>()
        {
            var wasDisabled = State<TFilter>.Disabled.Value;
            State<TFilter>.Disabled.Value = true;
            return new DisposeAction(() => State<TFilter>.Disabled.Value = wasDisabled);
        }

        public bool IsEnabled<TFilter>() => !State<TFilter>.Disabled.Value;

        private static class State<TFilter>
        {
            public static readonly AsyncLocal<bool> Disabled = new();
        }
    }
}
