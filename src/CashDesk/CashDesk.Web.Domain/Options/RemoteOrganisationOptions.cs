namespace CashDesk.Web.Domain.Options;

public class RemoteOrganisationOptions
{
    public Guid OrganisationId { get; set; }
}
