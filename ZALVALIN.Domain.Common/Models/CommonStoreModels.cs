namespace ZALVALIN.Domain.Common.Models
{
}
