using ZALVALIN.Domain.Common.Services;

namespace ZALVALIN.Domain.Common.Models
{
}
