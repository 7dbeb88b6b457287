namespace ZALVALIN.Domain.Common.Enums
{
    /// <summary>
    /// Status of an online order
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>
        /// ZALVALIN.Domain.Common.Models also declares an OrderStatus, so code importing both
        /// namespaces must qualify it.
        /// </summary>
        Confirmed = 1
    }

    public enum OrderStatusNumber
    {
        Pending = 1
    }
}
