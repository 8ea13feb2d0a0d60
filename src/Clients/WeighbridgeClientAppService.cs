/*
 * Serves create, read, update, delete and paged listing of WeighbridgeClient records through the
 * framework's CrudAppService, which maps entities to WeighbridgeClientDto and takes
 * CreateUpdateWeighbridgeClientDto for writes; this class only supplies the repository and the
 * permission names the base checks.
 */
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Weighbridge.Clients.Dtos;

namespace Zalvotia.Ics.Weighbridge.Clients;

public class WeighbridgeClientAppService : CrudAppService<
    WeighbridgeClient,
    WeighbridgeClientDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateWeighbridgeClientDto>,
    IWeighbridgeClientAppService
{
    private readonly IWeighbridgeClientRepository _repository;
    /// <summary>
    /// Reading one client and reading a page share the same permission, while create, update and
    /// delete each need their own suffixed permission.
    /// </summary>
    protected override string GetPolicyName {get; set;} = "Weighbridge.WeighbridgeClient";
    protected override string GetListPolicyName {get; set;} = "Weighbridge.WeighbridgeClient";
    protected override string CreatePolicyName { get; set; } = "Weighbridge.WeighbridgeClient.Create";
    protected override string UpdatePolicyName { get; set; } = "Weighbridge.WeighbridgeClient.Update";
    protected override string DeletePolicyName { get; set; } = "Weighbridge.WeighbridgeClient.Delete";
    public WeighbridgeClientAppService(
        IWeighbridgeClientRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
}
