/*
 * Wraps a single integer Id in an object.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class IdMapper
    {
        public int Id { get; set; }
    }
}
