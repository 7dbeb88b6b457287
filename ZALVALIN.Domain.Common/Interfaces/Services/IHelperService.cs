using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IHelperService
    {
        /// <summary>
        /// Gets the order type
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <returns></returns>
        enumOrderType GetOrderType(int typeId);


        /// <summary>
        /// Gets the name of the order type.
        /// </summary>
        /// <param name="orderType">Type of the order.</param>
        /// <returns></returns>
        String GetOrderTypeName(enumOrderType orderType);
        /// <summary>
        /// Gets the online order type name.
        /// </summary>
        /// <param name="orderType">Type of the order.</param>
        /// <returns></returns>
        String GetOnlineOrderTypeName(enumOrderType orderType);
        /// <summary>
        /// Gets the order status.
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <returns></returns>
        enumOrderStatus GetOrderStatus(int typeId);

        /// <summary>
        /// Gets the name of the order status.
        /// </summary>
        /// <param name="orderStatus">The order status.</param>
        /// <returns></returns>
        String GetOrderStatusName(enumOrderStatus orderStatus);


        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <returns></returns>
        enumItemType GetItemType(int typeId);

        /// <summary>
        /// Gets the measurement type.
        /// </summary>
        /// <param name="typeId">The type identifier.</param>
        /// <returns></returns>
        enumMeasurementType GetMeasurementType(int typeId);


        /// <summary>
        /// Gets the payment mode name.
        /// </summary>
        /// <param name="paymentMode">The payment mode.</param>
        /// <returns></returns>
        String GetPaymentMode(PaymentMode paymentMode);
        /// <summary>
        /// This turns a stored int into PaymentMode, while GetPaymentMode goes the other way to a
        /// display name.
        /// </summary>
        PaymentMode GetPaymentModeType(int paymentMode);


        /// <summary>
        /// return the time elapsed
        /// </summary>
        /// <param name="orderDate"></param>
        /// <returns></returns>
        String GetElapsedTime(string orderDate);

       

        /// <summary>
        /// Generate readable order date
        /// </summary>
        /// <param name="orderDate"></param>
        /// <returns></returns>
        string FormattOrderDate(string orderDate);


        /// <summary>
        /// The key is supplied on each call. Decrypt can only read text that was encrypted with the
        /// same key.
        /// </summary>
        string Encrypt(string plainText, string key);
        string Decrypt(string cipherText, string key);


        /// <summary>
        /// Gets the week days.
        /// </summary>
        /// <returns></returns>
        List<KeyValuePair<int, string>> GetWeekDays();


        /// <summary>
        /// This returns the week days as ItemCollection entries instead of key-value pairs.
        /// </summary>
        List<ItemCollection> GetWeekDaysCollection();
        string GetDealItemTypeName(enumDealItemType dealItemType);

        string GetDealItemGroupRuleTypeName(enumDealItemGroupRuleType dealItemGroupRuleType);
        String GetDealItemGroupRuleFiledTypeName(enumDealItemGroupRuleFieldType dealItemGroupRuleFieldType);

        /// <summary>
        /// GetCrustArea and GetToppingSizeType accept null ids, but GetCrustAreaType needs a plain
        /// int, so callers must resolve null first.
        /// </summary>
        string GetCrustArea(int? crustAreaId);
        enumPizzaCrustArea GetCrustAreaType(int crustAreaId);

        string GetToppingSizeType(int? toppingSizeTypeId);

        /// <summary>
        /// Several decimal helpers sit side by side. Pick by name: RoundOff, a two-decimal
        /// rounding, a check of an already rounded amount, and formatting that does not round.
        /// </summary>
        decimal RoundOff(decimal amount);
        decimal RoundOffTwoDecimal(decimal value);
        bool IsCorrectRoundOff(decimal amount);
        decimal FormatDecimalNoRoundOff(decimal number);

        /// <summary>
        /// showAmount defaults to false, so the display name leaves out the amount unless asked.
        /// </summary>
        String GetDiscountDisplayName(decimal amount, int rateTypeId, decimal rate, bool showAmount = false);

        /// <summary>
        /// rateTypeId decides how rate is applied to the amount. quatity defaults to 1, so
        /// single-item callers can omit it.
        /// </summary>
        decimal CalculateDiscount(decimal amount, int rateTypeId, decimal rate, int quatity = 1);
        decimal CalculateOrderItemDiscount(decimal subTotal, decimal unitPrice, int rateTypeId, decimal rate);

        /// <summary>
        /// This copies an ObservableCollection into a plain List.
        /// </summary>
        List<T> ConvertObservableCollectionToList<T>(System.Collections.ObjectModel.ObservableCollection<T> list);



        /// <summary>
        /// Based on Order Type prepare the ticket no , display it up to four digits
        /// </summary>
        /// <param name="orderType"></param>
        /// <returns></returns>
        string GetTicketNo(int orderType);

        /// <summary>
        /// Common method to display order origin
        /// </summary>
        /// <param name="isOnline"></param>
        /// <returns></returns>
        string GetOrderOrigin(bool isOnline);


        /// <summary>
        /// LockType follows the same pattern as the other enum helpers: int to enum, then enum to
        /// name.
        /// </summary>
        LockType GetLockType(int lockType);

        string GetLockTypeName(LockType lockType);
        string GetPizzaToppingMultiSelectTitle(bool isRequired, bool isMultiSelect);
    }
}
