/*
 * Client entity: a named client whose alarm flag the record service can reset.
 */
namespace Zalvotia.Ics.Blend.Clients;

public class BlendClient
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public bool AlarmState { get; set; }
}
