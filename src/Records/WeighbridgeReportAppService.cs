/*
 * Builds a net-weight report per goods name from weighbridge records. It filters by time, groups
 * by name, sums the weights, sorts, and then runs the query asynchronously.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Weighbridge.Records.Dtos;
using Volo.Abp.Application.Dtos;
using System.Linq.Dynamic.Core;
using System.Linq;

namespace Zalvotia.Ics.Weighbridge.Records;

public class WeighbridgeReportAppService : WeighbridgeAppService, IWeighbridgeReportAppService
{
    private readonly IWeighbridgeRecordRepository _repository;

    public WeighbridgeReportAppService(IWeighbridgeRecordRepository repository)
    {
        _repository = repository;
    }

    public virtual async Task<ListResultDto<GoodsNameWeightReportDto>> GetGoodsNameWeightAsync(
        GoodsNameWeightRequestDto input)
    {
        // Bounds apply only when given: StartTime is inclusive and EndTime exclusive on
        // RecordTime1. Each record counts as Weight1 minus Weight2, so records of 1000/400 and
        // 800/300 under one name give 1100. Sorting is a dynamic LINQ string applied after
        // projection, so it names GoodsName or Weight.
        var queryable = (await _repository.GetQueryableAsync())
            .WhereIf(input.StartTime.HasValue, x => x.RecordTime1 >= input.StartTime)
            .WhereIf(input.EndTime.HasValue, x => x.RecordTime1 < input.EndTime)
            .GroupBy(x => x.GoodsName)
            .Select(g => new GoodsNameWeightReportDto
            {
                GoodsName = g.Key,
                Weight = g.Sum(x => x.Weight1 - x.Weight2)
            })
            .OrderBy(input.Sorting);

        return new ListResultDto<GoodsNameWeightReportDto>(
            await _repository.AsyncExecuter.ToListAsync(queryable)
        );
    }
}
