/*
 * Serves the standard CrudAppService operations for WeighbridgeReceivingUnit, checking the
 * permission names declared below, plus an unpaged list of all units. The base class does the
 * paging, mapping and persistence; the extra method reuses the base list mapping on a full
 * repository read.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Weighbridge.Clients.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients;

public class WeighbridgeReceivingUnitAppService : CrudAppService<
    WeighbridgeReceivingUnit,
    WeighbridgeReceivingUnitDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateWeighbridgeReceivingUnitDto>,
    IWeighbridgeReceivingUnitAppService
{
    private readonly IWeighbridgeReceivingUnitRepository _repository;
    /// <summary>
    /// Single reads and paged reads share this permission; create, update and delete require the
    /// matching suffixed names.
    /// </summary>
    protected override string GetPolicyName {get; set;} = "Weighbridge.WeighbridgeReceivingUnit";
    protected override string GetListPolicyName {get; set;} = "Weighbridge.WeighbridgeReceivingUnit";
    protected override string CreatePolicyName { get; set; } = "Weighbridge.WeighbridgeReceivingUnit.Create";
    protected override string UpdatePolicyName { get; set; } = "Weighbridge.WeighbridgeReceivingUnit.Update";
    protected override string DeletePolicyName { get; set; } = "Weighbridge.WeighbridgeReceivingUnit.Delete";
    public WeighbridgeReceivingUnitAppService(
        IWeighbridgeReceivingUnitRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
    /// <summary>
    /// Skips the paged request entirely and loads all receiving units in one query, returning an
    /// empty list when none exist.
    /// </summary>
    public async Task<ListResultDto<WeighbridgeReceivingUnitDto>> GetAllListAsync(){
        var list = await _repository.GetListAsync();
        return new ListResultDto<WeighbridgeReceivingUnitDto>(
            await MapToGetListOutputDtosAsync(list)
        );
    }
}
