using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Security.Cryptography;
using System.Collections.ObjectModel;

namespace ZALVALIN.Services.Common
{
    public class HelperService : IHelperService
    {
        public enumOrderType GetOrderType(int typeId)
        {
            switch (typeId)
            {
                case (int)enumOrderType.DINEIN:
                    return enumOrderType.DINEIN;
                case (int)enumOrderType.TAKEAWAY:
                    return enumOrderType.TAKEAWAY;
                case (int)enumOrderType.DRIVETHRU:
                    return enumOrderType.DRIVETHRU;
                case (int)enumOrderType.DELEVRY:
                    return enumOrderType.DELEVRY;
                default:
                    return enumOrderType.DINEIN;
            }
        }

        public string GetOrderTypeName(enumOrderType orderType)
        {
            switch (orderType)
            {
                case enumOrderType.DINEIN:
                    return "Dine In";
                case enumOrderType.TAKEAWAY:
                    return "Take Away";
                case enumOrderType.DRIVETHRU:
                    return "Drive Thru";
                case enumOrderType.DELEVRY:
                    return "Delivery ";
                default:
                    return null;
            }
        }

        public string GetOnlineOrderTypeName(enumOrderType orderType)
        {
            switch (orderType)
            {
                case enumOrderType.TAKEAWAY:
                    return "Pick Up";
                case enumOrderType.DELEVRY:
                    return "Delivery ";
                default:
                    return null;
            }
        }
        public enumOrderStatus GetOrderStatus(int statusId)
        {
            switch (statusId)
            {
                case (int)enumOrderStatus.NEW:
                    return enumOrderStatus.NEW;                
                case (int)enumOrderStatus.COOKING:
                    return enumOrderStatus.COOKING;
                case (int)enumOrderStatus.READY:
                    return enumOrderStatus.READY;
                case (int)enumOrderStatus.PENDING:
                    return enumOrderStatus.PENDING;
                case (int)enumOrderStatus.SETTLED:
                    return enumOrderStatus.SETTLED;
                case (int)enumOrderStatus.VOID:
                    return enumOrderStatus.VOID;
                default:
                    return enumOrderStatus.NEW;
            }
        }
        public string GetOrderStatusName(enumOrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case enumOrderStatus.NEW:
                    return "New";
                case enumOrderStatus.COOKING:
                    return "Cooking";
                case enumOrderStatus.READY:
                    return "Ready";
                case enumOrderStatus.SETTLED:
                    return "Settled";
                case enumOrderStatus.VOID:
                    return "Void";
                default:
                    return "Unknown";
            }
        }

        public enumItemType GetItemType(int typeId)
        {
            switch (typeId)
            {                
                case (int)enumItemType.BOWER:
                    return enumItemType.BOWER;
                case (int)enumItemType.DEALS:
                    return enumItemType.DEALS;
                case (int)enumItemType.PIZZA:
                    return enumItemType.PIZZA;
                case (int)enumItemType.STANDARD:
                    return enumItemType.STANDARD;
                default:
                    return enumItemType.STANDARD;
            }
        }

        public enumMeasurementType GetMeasurementType(int typeId)
        {
            switch (typeId)
            {
                case (int)enumMeasurementType.NONE:
                    return enumMeasurementType.NONE;
                case (int)enumMeasurementType.KG:
                    return enumMeasurementType.KG;
                case (int)enumMeasurementType.L:
                    return enumMeasurementType.L;
                case (int)enumMeasurementType.ML:
                    return enumMeasurementType.ML;
                case (int)enumMeasurementType.Pax:
                    return enumMeasurementType.Pax;
                case (int)enumMeasurementType.G:
                    return enumMeasurementType.G;
                default:
                    return enumMeasurementType.NONE;
            }
        }

        public string GetPaymentMode(PaymentMode paymentMode)
        {
            switch (paymentMode)
            {
                case PaymentMode.Cash:
                    return "Cash";
                case PaymentMode.Debit_Card:
                    return "Debit Card";
                case PaymentMode.Credit_Card:
                    return "Credit Card";
                default:
                    return "Unknown";
            }
        }

        public PaymentMode GetPaymentModeType(int paymentMode)
        {
            switch (paymentMode)
            {
                case (int)PaymentMode.Cash:
                    return PaymentMode.Cash;
                case (int)PaymentMode.Credit_Card:
                    return PaymentMode.Credit_Card;
                case (int)PaymentMode.Debit_Card:
                    return PaymentMode.Debit_Card;
                default:
                    return PaymentMode.Cash;
            }
        }

        public string GetElapsedTime(string orderDate)
        {
            DateTime createDate;
            if (DateTime.TryParse(orderDate, out createDate))
            {
                TimeSpan span = DateTime.Now - createDate;
                if (span.Days > 0)
                {
                    orderDate = ">24 hrs";
                }
                else
                {
                    if (span.Hours > 0)
                    {
                        orderDate = span.ToString(@"hh\:mm\:ss");
                    }
                    else
                    {
                        orderDate = span.ToString(@"mm\:ss");
                    }
                }
            }
            else
            {
                orderDate = "";
            }
            return orderDate;
        }

        public string FormattOrderDate(string orderDate)
        {
            DateTime createDate;
            if (DateTime.TryParse(orderDate, out createDate))
            {
                if (createDate >= DateTime.Today)
                {
                    orderDate = "Today " + createDate.ToString("hh:mm tt");
                }
                else
                {
                    orderDate = createDate.ToString("dd/MMM hh:mm tt");
                }
            }
            else
            {
                orderDate = "";
            }
            return orderDate;
        }

        public string Encrypt(string plainText, string key)
        {
            try
            {
                // Salt
                var saltBytes = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
                // Plain Text Encryption 
                var plainTextBytes = Encoding.Unicode.GetBytes(plainText);
                using (Aes aes = Aes.Create())
                {
                    var pbkdf2 = new Rfc2898DeriveBytes(key, saltBytes);
                    aes.Key = pbkdf2.GetBytes(32); // set a 256-bit key
                    aes.IV = pbkdf2.GetBytes(16); // set a 128-bit IV

                    using (var memoryStream = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                            cryptoStream.Close();
                        }

                        plainText = Convert.ToBase64String(memoryStream.ToArray());
                    }
                }
            }
            catch
            {
                plainText = "";
            }
            return plainText;
        }

        /// <summary>
        /// Decryption
        /// </summary>
        public string Decrypt(string cipherText, string key)
        {
            try
            {
                // Salt
                var saltBytes = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
                if (!string.IsNullOrWhiteSpace(cipherText))
                {
                    cipherText = cipherText.Replace(" ", "+");
                    var cipherTextBytes = Convert.FromBase64String(cipherText);
                    using (Aes aes = Aes.Create())
                    {
                        var pbkdf2 = new Rfc2898DeriveBytes(key, saltBytes);
                        aes.Key = pbkdf2.GetBytes(32);
                        aes.IV = pbkdf2.GetBytes(16);

                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(cipherTextBytes, 0, cipherTextBytes.Length);
                                cryptoStream.Close();
                            }
                            cipherText = Encoding.Unicode.GetString(memoryStream.ToArray());
                        }
                    }
                }
            }
            catch {
                cipherText = "";
            }
            return cipherText;
        }

        public List<KeyValuePair<int, string>> GetWeekDays()
        {
            var result = new List<KeyValuePair<int, string>>();
            foreach (var day in Enum.GetValues(typeof(DayOfWeek)))
            {
                result.Add(new KeyValuePair<int, string>((int)day, day.ToString()));
            }
            return result;
        }

        public List<ItemCollection> GetWeekDaysCollection()
        {
            var result = new List<ItemCollection>();
            result.Add(new ItemCollection() { id = 0, name = DayOfWeek.Sunday.ToString() });
            result.Add(new ItemCollection() { id = 1, name = DayOfWeek.Monday.ToString() });
            result.Add(new ItemCollection() { id = 2, name = DayOfWeek.Tuesday.ToString() });
            result.Add(new ItemCollection() { id = 3, name = DayOfWeek.Wednesday.ToString() });
            result.Add(new ItemCollection() { id = 4, name = DayOfWeek.Thursday.ToString() });
            result.Add(new ItemCollection() { id = 5, name = DayOfWeek.Friday.ToString() });
            result.Add(new ItemCollection() { id = 6, name = DayOfWeek.Saturday.ToString() });
            return result;
        }

        public string GetDealItemTypeName(enumDealItemType dealItemType)
        {
            switch (dealItemType)
            {
                case enumDealItemType.NORMAL_ITEM:
                    return "Normal Item";
                case enumDealItemType.PIZZA:
                    return "Pizza Item";                
                default:
                    return "Normal Item";
            }
        }
        public string GetDealItemGroupRuleTypeName(enumDealItemGroupRuleType dealItemGroupRuleType)
        {
            switch (dealItemGroupRuleType)
            {
                case enumDealItemGroupRuleType.PIZZA_RULE:
                    return "Pizza Rule";
                case enumDealItemGroupRuleType.NON_PIZZA_RULE:
                    return "Non Pizza Rule";
                case enumDealItemGroupRuleType.BUY_GET_OFF_RULE:
                    return "Buy Get Off Rule";
                default:
                    return "Pizza Rule";
            }
        }
        public string GetDealItemGroupRuleFiledTypeName(enumDealItemGroupRuleFieldType dealItemGroupRuleFieldType)
        {
            switch (dealItemGroupRuleFieldType)
            {
                case enumDealItemGroupRuleFieldType.ITEMS:
                    return "Item's in Deal";
                case enumDealItemGroupRuleFieldType.PIZZAS:
                    return "Pizza's in Deal";
                case enumDealItemGroupRuleFieldType.FREE_TOPPINGS:
                    return "Free Toppings";
                case enumDealItemGroupRuleFieldType.FREE_TOPPING_GROUP:
                    return "Free Toppings Group";
                case enumDealItemGroupRuleFieldType.BUY_QTY:
                    return "Buy Quantity";
                case enumDealItemGroupRuleFieldType.GET_QTUANTITY_FREE:
                    return "Get Quantity Free";
                case enumDealItemGroupRuleFieldType.GET_AMOUNT_OFF:
                    return "Get Amount Off";
                case enumDealItemGroupRuleFieldType.GET_PERSCENT_OFF:
                    return "Get Perscent Off";
                default:
                    return "Item's in Deal";
            }
        }

        public string GetCrustArea(int? crustAreaId)
        {
            switch (crustAreaId)
            {
                case (int)enumPizzaCrustArea.FULL_CRUST:
                    return "Right";
                case (int)enumPizzaCrustArea.HALF_CRUST:
                    return "Left";
                case (int)enumPizzaCrustArea.WHOLE:
                    return "Whole";
                default:
                    return "";
            }                
        }
        public enumPizzaCrustArea GetCrustAreaType(int crustAreaId)
        {
            switch (crustAreaId)
            {
                case (int)enumPizzaCrustArea.FULL_CRUST:
                    return enumPizzaCrustArea.FULL_CRUST;
                case (int)enumPizzaCrustArea.HALF_CRUST:
                    return enumPizzaCrustArea.HALF_CRUST;
                case (int)enumPizzaCrustArea.WHOLE:
                    return enumPizzaCrustArea.WHOLE;
                default:
                    return enumPizzaCrustArea.WHOLE;
            }
        }
        

        public string GetToppingSizeType(int? toppingSizeTypeId)
        {
            switch (toppingSizeTypeId)
            {
                case (int)enumPizzaToppingSizeType.NA:
                    return "N/A";
                case (int)enumPizzaToppingSizeType.Single:
                    return "Single";
                case (int)enumPizzaToppingSizeType.Multiple:
                    return "Multiple";
                default:
                    return "Unknown";
            }
        }

        public decimal RoundOff(decimal amount)
        {
            var amountInString = amount.ToString();
            decimal retData = decimal.Round(amount, 2);
            if(!string.IsNullOrWhiteSpace(amountInString))
            {
                if (amountInString.Contains("."))
                {
                    var amountArray = amountInString.Split('.');
                    if (amountArray.Length > 1 && amountArray[1].Length >= 2)
                    {
                        decimal prefixAmount = decimal.Round(decimal.Parse(amountArray[0]), 2);
                        if (int.TryParse(amountArray[1].Substring(0, 2), out int secondaryAmount))
                        {                            
                            int singleDigit = secondaryAmount % 10;
                            decimal firstDigit = ((decimal)(secondaryAmount / 10))* 0.01m / 0.1000m;
                            if (singleDigit == 1 || singleDigit == 2)
                            {
                                retData = prefixAmount + Convert.ToDecimal(firstDigit);
                            }
                            else if (singleDigit == 3 || singleDigit == 4)
                            {
                                retData = prefixAmount + Convert.ToDecimal(firstDigit) + 0.05m;
                            }
                            else if (singleDigit == 6 || singleDigit == 7)
                            {
                                retData = prefixAmount + Convert.ToDecimal(firstDigit) + 0.05m;
                            }                            
                            else if (singleDigit == 8 || singleDigit == 9)
                            {
                                retData = prefixAmount + Convert.ToDecimal(firstDigit) + 0.10m;
                            }
                        }
                    }
                }
            }
            return Convert.ToDecimal(retData.ToString("n2"));
        }

        public string FormatDecimal(decimal value)
        {
            return value.ToString("n2"); ;
        }

        public decimal RoundOffTwoDecimal(decimal value)
        {
            return Convert.ToDecimal(value.ToString("n2"));
        }

        public bool IsCorrectRoundOff(decimal amount)
        {
            var amountInString = amount.ToString();
            bool retData = true;
            if (!string.IsNullOrWhiteSpace(amountInString))
            {
                if (amountInString.Contains("."))
                {
                    var amountArray = amountInString.Split('.');
                    if (amountArray.Length > 1 && amountArray[1].Length >= 2)
                    {
                        decimal prefixAmount = decimal.Round(decimal.Parse(amountArray[0]), 2);
                        if (int.TryParse(amountArray[1].Substring(0, 2), out int secondaryAmount))
                        {
                            int singleDigit = secondaryAmount % 10;
                            decimal firstDigit = ((decimal)(secondaryAmount / 10)) * 0.01m / 0.1000m;
                            if (singleDigit == 1 || singleDigit == 2)
                            {
                                retData = false;
                            }
                            else if (singleDigit == 3 || singleDigit == 4)
                            {
                                retData = false;
                            }
                            else if (singleDigit == 6 || singleDigit == 7)
                            {
                                retData = false;
                            }
                            else if (singleDigit == 8 || singleDigit == 9)
                            {
                                retData = false;
                            }
                        }
                    }
                }
            }
            return retData;
        }

        public decimal FormatDecimalNoRoundOff(decimal number)
        {
            decimal factor = (decimal)Math.Pow(10, -2);
            return Convert.ToDecimal((number - number % factor).ToString("n2"));
        }

        public string GetDiscountDisplayName(decimal amount, int rateTypeId, decimal rate, bool showAmount = false)
        {
            if (rateTypeId == (int)enumRateType.PERCENT)
            {
                if (showAmount)
                {
                    return $"${amount} @ {rate}%";
                }
                else
                {
                    return $"@ {rate}%";
                }
            }
            else if (rateTypeId == (int)enumRateType.VALUE)
            {
                if (showAmount)
                {
                    return $"${amount} @ ${rate}";
                }
                else
                {
                    return $"@ ${rate}";
                }
            }
            else
            {
                return null;
            }
        }

        public decimal CalculateDiscount(decimal amount, int rateTypeId, decimal rate, int quatity = 1)
        {
            if (rateTypeId == (int)enumRateType.PERCENT)
            {
                if (rate > 100)
                {
                    rate = 100.00m;
                    return RoundOffTwoDecimal((amount * quatity) * (rate / 100));
                }
                else
                {
                    return RoundOffTwoDecimal((amount * quatity) * (rate / 100));
                }
            }
            else if (rateTypeId == (int)enumRateType.VALUE)
            {
                if (amount > 0)
                {
                    if (rate > (amount * quatity))
                    {
                        return RoundOffTwoDecimal((amount * quatity));
                    }
                    else
                    {
                        return RoundOffTwoDecimal(rate);
                    }
                }
                else
                {
                    return 0.00m;
                }
            }
            else
                return 0.00m;
        }

        public decimal CalculateOrderItemDiscount(decimal subTotal, decimal unitPrice, int rateTypeId, decimal rate)
        {
            if (rateTypeId == (int)enumRateType.PERCENT)
            {
                return RoundOffTwoDecimal(unitPrice * (rate / 100));
            }
            else if (rateTypeId == (int)enumRateType.VALUE)
            {
                decimal ratio = 0.00m;
                if (subTotal > 0)
                {
                    ratio = rate / subTotal;
                }
                return RoundOffTwoDecimal(unitPrice * ratio);
            }
            else
                return 0.00m;

        }

        public List<T> ConvertObservableCollectionToList<T>(ObservableCollection<T> list)
        {
            List<T> result = null;            
            result = list != null ? list.ToList() : null;
            return result;
        }

        public string GetTicketNo(int orderType)
        {
            return orderType.ToString() + DateTime.Now.ToString("ddMMyyHHmmss");
        }

        public string GetOrderOrigin(bool isOnline)
       {            
            return isOnline ? "Online" : "Store";
        }

        public LockType GetLockType(int lockType)
        {
            switch (lockType)
            {
                case (int)LockType.EDIT:
                    return LockType.EDIT;
                case (int)LockType.SETTLE:
                    return LockType.SETTLE;
                case (int)LockType.VOID:
                    return LockType.VOID;
                case (int)LockType.VIEW:
                    return LockType.VIEW;
                default:
                    return LockType.NA;
            }
        }

        public string GetLockTypeName(LockType lockType)
        {
            switch(lockType)
            {
                case LockType.EDIT:
                    return "Edit";
                case LockType.SETTLE:
                    return "Settle";
                case LockType.VOID:
                    return "Void";
                case LockType.VIEW:
                    return "View";
                case LockType.NA:
                    return "Order not locked";
                default:
                    return "Order not locked";
            }
        }

        public string GetPizzaToppingMultiSelectTitle(bool isRequired, bool isMultiSelect)
        {
            var result = string.Empty;
            if (isRequired)
            {
                result = isMultiSelect ? "At Least One" : "At Least One";
            }
            else
            {
                result = isMultiSelect ? "Optional" : "Optional";
            }
            return result;
        }
    }
}
