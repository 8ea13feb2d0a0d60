/*
 * Stores a client as a Guid-keyed entity that holds just a name.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Weighbridge.Clients;

public class WeighbridgeClient : Entity<Guid>
{
    public string Name { get; set; }
}
