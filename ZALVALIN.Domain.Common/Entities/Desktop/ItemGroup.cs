/*
 * Item group with a name, normalized name, display order, image and item background, tied to an
 * ItemGroupType by typeId; the sqlite-net Table attribute stores it in a table named ItemGroups
 * rather than one named after the class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using SQLite;

namespace ZALVALIN.Domain.Common.Entities.Desktop;
[SQLite.TableAttribute("ItemGroups")]

public partial class ItemGroup:EntitySyncBaseClient
{
   
    public string name { get; set; }
    public string normalizedName { get; set; }
    public int? displayOrder { get; set; }
    public string ImagePath { get; set; }
    public string itemsBackground { get; set; }
       public int typeId { get; set; }

       /// <summary>
       /// Single-column key, unlike the id-plus-sync-id pairs used by other entities.
       /// </summary>
       [ForeignKey("typeId")]
       public virtual ItemGroupType ItemGroupType { get; set; }
}
