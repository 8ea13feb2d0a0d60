// Stand-in for ABP's Volo.Abp.Ddd.Application and its auto API controllers, not served here: every public method of an
// application service is an HTTP action, and the X-Role header stands in for sign-in and permission management.
using System.Linq.Dynamic.Core;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule;
}

namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        /// <summary>
        /// ABP also rejects a MaxResultCount above 1000 or below 1; this stub accepts any value.
        /// </summary>
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    public class ListResultDto<T>(IReadOnlyList<T> items)
    {
        public IReadOnlyList<T> Items { get; } = items;
    }

    public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
    {
        public long TotalCount { get; } = totalCount;
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService;

    /// <summary>
    /// Unlike ABP's auto API controllers, which drop the AppService suffix and pick the HTTP verb
    /// from the method name, routes here keep the full class name and actions take any verb.
    /// </summary>
    [ApiController]
    [Route("api/app/[controller]/[action]")]
    public abstract class ApplicationService : IApplicationService
    {
        private static HttpContext HttpContext => new HttpContextAccessor().HttpContext;
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
        protected IMapper ObjectMapper => HttpContext.RequestServices.GetRequiredService<IMapper>();
        protected CurrentTenant CurrentTenant => HttpContext.RequestServices.GetRequiredService<CurrentTenant>();
        protected DataFilter DataFilter => HttpContext.RequestServices.GetRequiredService<DataFilter>();

        /// <summary>The admin role holds every permission, as ABP's seed data grants it.</summary>
        protected void CheckPolicy(string policyName)
        {
            if (policyName != null && HttpContext.Request.Headers["X-Role"] != "admin")
            {
                throw new BadHttpRequestException($"{policyName} is not granted", 403);
            }
        }
    }

    public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(IRepository<TEntity, TKey> repository)
        : ApplicationService where TEntity : class
    {
        protected IRepository<TEntity, TKey> Repository { get; } = repository;
        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }

        public async Task<TEntityDto> GetAsync(TKey id)
        {
            CheckPolicy(GetPolicyName);
            return await MapToGetListOutputDtoAsync(await Repository.GetAsync(id));
        }

        public async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            CheckPolicy(GetListPolicyName);
            var query = await CreateFilteredQueryAsync(input);
            var totalCount = await Repository.AsyncExecuter.CountAsync(query);
            if (input is PagedAndSortedResultRequestDto paged)
            {
                query = query.OrderBy(paged.Sorting ?? "Id").PageBy(paged.SkipCount, paged.MaxResultCount);
            }
            var entities = await Repository.AsyncExecuter.ToListAsync(query);
            return new PagedResultDto<TEntityDto>(totalCount, await MapToGetListOutputDtosAsync(entities));
        }

        protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => Repository.GetQueryableAsync();

        protected Task<TEntityDto> MapToGetListOutputDtoAsync(TEntity entity) => Task.FromResult(ObjectMapper.Map<TEntityDto>(entity));

        protected Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) =>
            Task.FromResult(ObjectMapper.Map<List<TEntityDto>>(entities));
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput>(IRepository<TEntity, TKey> repository)
        : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository) where TEntity : class
    {
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        /// <summary>
        /// ABP's CrudAppService sets a new Guid id and, for IMultiTenant entities, the current
        /// tenant id before inserting; this stub does neither.
        /// </summary>
        public async Task<TEntityDto> CreateAsync(TCreateInput input)
        {
            CheckPolicy(CreatePolicyName);
            return await MapToGetListOutputDtoAsync(await Repository.InsertAsync(ObjectMapper.Map<TEntity>(input)));
        }

        public async Task<TEntityDto> UpdateAsync(TKey id, TCreateInput input)
        {
            CheckPolicy(UpdatePolicyName);
            var entity = ObjectMapper.Map(input, await Repository.GetAsync(id));
            return await MapToGetListOutputDtoAsync(await Repository.UpdateAsync(entity));
        }

        public async Task DeleteAsync(TKey id)
        {
            CheckPolicy(DeletePolicyName);
            await Repository.DeleteAsync(id);
        }
    }
}
