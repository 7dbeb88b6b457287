/*
 * Named, ordered void reason with an active flag.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemVoidReason : EntityBaseClient
{
    public string Name { get; set; }
    public int displayOrder { get; set; }

    /// <summary>
    /// NotMapped, so selection state lives only in memory and is never stored.
    /// </summary>
    [NotMapped]
    public bool IsSelected { get; set; }
    public bool IsActive { get; set; }
  
}
