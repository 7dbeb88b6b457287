namespace ZALVALIN.POS.Windows.Model
{
/// <summary>
/// Defines the <see cref="Store" />
/// </summary>
public class Store
{
    #region Public Properties

    /// <summary>
    /// Gets or sets the Address
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether IsSelected
    /// </summary>
    public bool IsSelected { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Phone
    /// </summary>
    public string Phone { get; set; }

    /// <summary>
    /// Gets or sets the StoreId
    /// </summary>
    public string StoreId { get; set; }

    #endregion
}
}
