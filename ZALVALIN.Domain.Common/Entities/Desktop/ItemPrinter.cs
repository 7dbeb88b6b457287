/*
 * Assigns an item to a printer, keeping the printer's name and IP address alongside composite
 * id-plus-sync-id links to both Item and Printer.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ZALVALIN.Domain.Common.Entities.Desktop;

public partial class ItemPrinter : EntitySyncBaseClient
{
    public string printerName { get; set; }
    public string iPAddress { get; set; }
    public int itemId { get; set; }
    public string itemSyncId { get; set; }
    [ForeignKey("itemId,itemSyncId")]
    public virtual  Item Item { get; set; }
    public int printerId { get; set; }
    public string printerSyncId { get; set; }
    [ForeignKey("printerId,printerSyncId")]
    public  virtual Printer Printer { get; set; }
}
