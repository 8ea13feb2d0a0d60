/*
 * Serves the standard CrudAppService operations for WeighbridgeGoods, guarded by the permission
 * names below, and adds one unpaged listing. GetAllListAsync reads every row from the repository
 * and converts it with the same mapping the paged list uses.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Weighbridge.Clients.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients;

public class WeighbridgeGoodsAppService : CrudAppService<
    WeighbridgeGoods,
    WeighbridgeGoodsDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateWeighbridgeGoodsDto>,
    IWeighbridgeGoodsAppService
{
    private readonly IWeighbridgeGoodsRepository _repository;
    /// <summary>
    /// Both read paths check one shared permission; each write path has its own suffixed one.
    /// </summary>
    protected override string GetPolicyName {get; set;} = "Weighbridge.WeighbridgeGoods";
    protected override string GetListPolicyName {get; set;} = "Weighbridge.WeighbridgeGoods";
    protected override string CreatePolicyName { get; set; } = "Weighbridge.WeighbridgeGoods.Create";
    protected override string UpdatePolicyName { get; set; } = "Weighbridge.WeighbridgeGoods.Update";
    protected override string DeletePolicyName { get; set; } = "Weighbridge.WeighbridgeGoods.Delete";
    public WeighbridgeGoodsAppService(
        IWeighbridgeGoodsRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
    /// <summary>
    /// Returns every goods row with no paging, sorting or filter, so the result grows with the
    /// table; an empty table yields an empty list.
    /// </summary>
    public async Task<ListResultDto<WeighbridgeGoodsDto>> GetAllListAsync(){
        var list = await _repository.GetListAsync();
        return new ListResultDto<WeighbridgeGoodsDto>(
            await MapToGetListOutputDtosAsync(list)
        );
    }
}
