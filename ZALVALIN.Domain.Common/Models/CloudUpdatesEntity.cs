/*
 * Lists the updates for one entity: its name, a screen number, and entries that each have a title,
 * a subtitle, an update type and that type's display name.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Models
{
    public class CloudUpdatesEntity
    {
        public string Entity { get; set; }
        public int screen { get; set; }
        public List<CloudUpdateEntityDetails> listUpdates { get; set; }
    }

    public class CloudUpdateEntityDetails
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string UpdateTypeName { get; set; }
        public UpdateType UpdateType { get; set; }
    }
}
