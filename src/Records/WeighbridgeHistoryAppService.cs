/*
 * Exposes weighbridge history as read-only, paged and sorted DTO queries by handing the repository
 * to the ABP read-only base service, which does the work.
 */
using System;
using Zalvotia.Ics.Weighbridge.Records.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Weighbridge.Records;

public class WeighbridgeHistoryAppService :
    ReadOnlyAppService<WeighbridgeHistory, WeighbridgeHistoryDto, Guid, PagedAndSortedResultRequestDto>,
    IWeighbridgeHistoryAppService
{
    private readonly IWeighbridgeHistoryRepository _repository;

    public WeighbridgeHistoryAppService(IWeighbridgeHistoryRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
}
