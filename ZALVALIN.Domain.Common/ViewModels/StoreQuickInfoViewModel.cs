/*
 * Extends the store view model with a plan type and a subscription expiry time.
 */
using System;
namespace ZALVALIN.Domain.Common.ViewModels
{
    public class StoreQuickInfoViewModel : StoreViewModel
    {
        public string planType { get; set; }
        public DateTime subscriptionExpiresOn { get; set; }

    }
}
