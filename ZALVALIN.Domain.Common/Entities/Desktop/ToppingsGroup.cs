/*
 * Group of toppings with flags for multiple selection and a required choice, an optional
 * background and a display position.
 */
namespace ZALVALIN.Domain.Common.Entities.Desktop
{
    public class ToppingsGroup : EntitySyncBaseClient
    {
        public string Name { get; set; }
        public bool IsMultiSelect { get; set; }
        public bool IsRequired { get; set; }
        public string? Description { get; set; }
        public string? Background { get; set; }
        public int DisplayOrder { get; set; }
    }
}
