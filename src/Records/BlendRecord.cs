/*
 * Record entities. A record holds a client's amount, creation time and closed flag. Details and
 * closes point back to their record through a plain RecordId Guid.
 */
namespace Zalvotia.Ics.Blend.Records;

public class BlendRecord
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public double Amount { get; set; }
    public DateTime CreationTime { get; set; }
    public bool IsClosed { get; set; }
}

public class BlendDetail
{
    public Guid Id { get; set; }
    public Guid RecordId { get; set; }
    public string Name { get; set; }
    public double Amount { get; set; }
}

public class BlendClose
{
    public Guid Id { get; set; }
    public Guid RecordId { get; set; }
    public DateTime CloseTime { get; set; }
    public string Remark { get; set; }
}
