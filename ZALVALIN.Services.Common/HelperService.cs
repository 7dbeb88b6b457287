/*
 * Collects stateless helpers for orders. They map stored integer ids to enums with a fixed
 * fallback, map enums to display labels and format order times. They also encrypt and decrypt with
 * AES keys derived from a password, and handle price rounding and discount arithmetic. No method
 * keeps state, so calls can be made in any order. The discount methods round through
 * RoundOffTwoDecimal, and RoundOff and IsCorrectRoundOff share the same digit test.
 */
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
        /// <summary>
        /// Any id that matches none of the four order types becomes DineIn.
        /// </summary>
        public enumOrderType GetOrderType(int typeId)
        {
            switch (typeId)
            {
                case (int)enumOrderType.DineIn:
                    return enumOrderType.DineIn;
                case (int)enumOrderType.TakeAway:
                    return enumOrderType.TakeAway;
                case (int)enumOrderType.DriveThru:
                    return enumOrderType.DriveThru;
                case (int)enumOrderType.Delivery:
                    return enumOrderType.Delivery;
                default:
                    return enumOrderType.DineIn;
            }
        }

        /// <summary>
        /// Labels are returned exactly as written, including the trailing space in the Delivery
        /// label, so any string comparison against them must match it. Values outside the four
        /// cases return null.
        /// </summary>
        public string GetOrderTypeName(enumOrderType orderType)
        {
            switch (orderType)
            {
                case enumOrderType.DineIn:
                    return "Dine In";
                case enumOrderType.TakeAway:
                    return "Take Away";
                case enumOrderType.DriveThru:
                    return "Drive Thru";
                case enumOrderType.Delivery:
                    return "Delivery ";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the two online order types have labels here, with TakeAway shown as Pick Up;
        /// DineIn, DriveThru and anything else return null.
        /// </summary>
        public string GetOnlineOrderTypeName(enumOrderType orderType)
        {
            switch (orderType)
            {
                case enumOrderType.TakeAway:
                    return "Pick Up";
                case enumOrderType.Delivery:
                    return "Delivery ";
                default:
                    return null;
            }
        }
        /// <summary>
        /// Ids that match no status become New, so an unknown stored value reads as a fresh order.
        /// </summary>
        public enumOrderStatus GetOrderStatus(int statusId)
        {
            switch (statusId)
            {
                case (int)enumOrderStatus.New:
                    return enumOrderStatus.New;                
                case (int)enumOrderStatus.Cooking:
                    return enumOrderStatus.Cooking;
                case (int)enumOrderStatus.Ready:
                    return enumOrderStatus.Ready;
                case (int)enumOrderStatus.Pending:
                    return enumOrderStatus.Pending;
                case (int)enumOrderStatus.Settled:
                    return enumOrderStatus.Settled;
                case (int)enumOrderStatus.Void:
                    return enumOrderStatus.Void;
                default:
                    return enumOrderStatus.New;
            }
        }
        /// <summary>
        /// Unmatched values give Unknown rather than null, unlike the order type labels.
        /// </summary>
        public string GetOrderStatusName(enumOrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case enumOrderStatus.New:
                    return "New";
                case enumOrderStatus.Cooking:
                    return "Cooking";
                case enumOrderStatus.Ready:
                    return "Ready";
                case enumOrderStatus.Pending:
                    return "Pending";
                case enumOrderStatus.Settled:
                    return "Settled";
                case enumOrderStatus.Void:
                    return "Void";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Unmatched ids become Individual.
        /// </summary>
        public enumItemType GetItemType(int typeId)
        {
            switch (typeId)
            {                
                case (int)enumItemType.AddOns:
                    return enumItemType.AddOns;
                case (int)enumItemType.Deals:
                    return enumItemType.Deals;
                case (int)enumItemType.Combo:
                    return enumItemType.Combo;
                case (int)enumItemType.Pizza:
                    return enumItemType.Pizza;
                case (int)enumItemType.Individual:
                    return enumItemType.Individual;
                default:
                    return enumItemType.Individual;
            }
        }

        /// <summary>
        /// Unmatched ids become Normal.
        /// </summary>
        public enumMeasurementType GetMeasurementType(int typeId)
        {
            switch (typeId)
            {
                case (int)enumMeasurementType.Normal:
                    return enumMeasurementType.Normal;
                case (int)enumMeasurementType.Scale:
                    return enumMeasurementType.Scale;
                case (int)enumMeasurementType.Size:
                    return enumMeasurementType.Size;
                case (int)enumMeasurementType.Weight:
                    return enumMeasurementType.Weight;
                case (int)enumMeasurementType.Number:
                    return enumMeasurementType.Number;
                case (int)enumMeasurementType.Pizza:
                    return enumMeasurementType.Pizza;
                default:
                    return enumMeasurementType.Normal;
            }
        }

        /// <summary>
        /// Gives labels for the three payment modes; anything else gives Unknown.
        /// </summary>
        public string GetPaymentMode(PaymentMode paymentMode)
        {
            switch (paymentMode)
            {
                case PaymentMode.Cash:
                    return "Cash";
                case PaymentMode.DebitCard:
                    return "Debit Card";
                case PaymentMode.CreditCard:
                    return "Credit Card";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Unmatched ids become Cash.
        /// </summary>
        public PaymentMode GetPaymentModeType(int paymentMode)
        {
            switch (paymentMode)
            {
                case (int)PaymentMode.Cash:
                    return PaymentMode.Cash;
                case (int)PaymentMode.CreditCard:
                    return PaymentMode.CreditCard;
                case (int)PaymentMode.DebitCard:
                    return PaymentMode.DebitCard;
                default:
                    return PaymentMode.Cash;
            }
        }

        /// <summary>
        /// Measures the time since a parsed order time against local DateTime.Now. A day or more
        /// gives &gt;24 hrs. At least one hour gives hh:mm:ss, so 1 h 5 min 3 s gives 01:05:03.
        /// Under an hour gives mm:ss, so 4 min 9 s gives 04:09. A string that TryParse rejects,
        /// including null, gives an empty string.
        /// </summary>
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

        /// <summary>
        /// Times on or after today's midnight, including future ones, get a Today prefix such as
        /// Today 03:15 PM. Earlier times show the day, the abbreviated month and 12-hour time.
        /// Parsing and formatting follow the current culture, and unparseable input gives an empty
        /// string.
        /// </summary>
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

        /// <summary>
        /// Encrypts with AES, deriving both the key and the IV from the key string through
        /// Rfc2898DeriveBytes with a fixed salt, and returns Base64. Because the key and IV depend
        /// only on the key string, the same text and key always give the same output. Any
        /// exception, such as a null plainText, yields an empty string.
        /// </summary>
        public string Encrypt(string plainText, string key)
        {
            try
            {
                // Salt
                var saltBytes = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
                // Plain Text Encryption 
                var plainTextBytes = Encoding.Unicode.GetBytes(plainText);
                // The text is encoded as UTF-16 (Encoding.Unicode), and Decrypt decodes with the
                // same encoding; changing either side alone garbles round trips.
                using (Aes aes = Aes.Create())
                {
                    var pbkdf2 = new Rfc2898DeriveBytes(key, saltBytes);
                    // The key and IV are consecutive reads from one derivation stream, 32 bytes
                    // then 16. Decrypt must read them in this same order and with the same salt,
                    // or stored ciphertexts can no longer be decrypted.
                    aes.Key = pbkdf2.GetBytes(32); // set a 256-bit key
                    aes.IV = pbkdf2.GetBytes(16); // set a 128-bit IV

                    using (var memoryStream = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                            // Closing the CryptoStream flushes the final padded block into the
                            // memory stream before its bytes are read below.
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
                // Null, empty or whitespace input is returned unchanged rather than as an empty
                // string.
                if (!string.IsNullOrWhiteSpace(cipherText))
                {
                    // Base64 never contains spaces, so each space is turned back into '+', which
                    // URL form decoding turns into a space. A value like ab+c passed through a
                    // query string arrives as ab c and is restored here.
                    cipherText = cipherText.Replace(" ", "+");
                    // Invalid Base64 or a failed decryption throws in the steps below, and the
                    // catch then returns an empty string.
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
                                // Close flushes the final block and removes the padding before the
                                // plaintext bytes are read.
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

        /// <summary>
        /// Pairs each DayOfWeek value with its name in enum order, from 0 Sunday through 6
        /// Saturday.
        /// </summary>
        public List<KeyValuePair<int, string>> GetWeekDays()
        {
            var result = new List<KeyValuePair<int, string>>();
            foreach (var day in Enum.GetValues(typeof(DayOfWeek)))
            {
                result.Add(new KeyValuePair<int, string>((int)day, day.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Gives the same seven days as GetWeekDays, with ids written out to match the DayOfWeek
        /// values.
        /// </summary>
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

        /// <summary>
        /// Unmatched values fall back to Normal Item.
        /// </summary>
        public string GetDealItemTypeName(enumDealItemType dealItemType)
        {
            switch (dealItemType)
            {
                case enumDealItemType.Normal:
                    return "Normal Item";
                case enumDealItemType.Pizza:
                    return "Pizza Item";                
                default:
                    return "Normal Item";
            }
        }
        /// <summary>
        /// Unmatched values fall back to Pizza Rule.
        /// </summary>
        public string GetDealItemGroupRuleTypeName(enumDealItemGroupRuleType dealItemGroupRuleType)
        {
            switch (dealItemGroupRuleType)
            {
                case enumDealItemGroupRuleType.Pizza:
                    return "Pizza Rule";
                case enumDealItemGroupRuleType.NonPizza:
                    return "Non Pizza Rule";
                case enumDealItemGroupRuleType.BuyGetOff:
                    return "Buy Get Off Rule";
                default:
                    return "Pizza Rule";
            }
        }
        /// <summary>
        /// Unmatched values fall back to Item's in Deal; labels are returned exactly as written.
        /// </summary>
        public string GetDealItemGroupRuleFiledTypeName(enumDealItemGroupRuleFieldType dealItemGroupRuleFieldType)
        {
            switch (dealItemGroupRuleFieldType)
            {
                case enumDealItemGroupRuleFieldType.ItemsInDeal:
                    return "Item's in Deal";
                case enumDealItemGroupRuleFieldType.PizzasInDeal:
                    return "Pizza's in Deal";
                case enumDealItemGroupRuleFieldType.FreeToppings:
                    return "Free Toppings";
                case enumDealItemGroupRuleFieldType.FreeToppingsGroup:
                    return "Free Toppings Group";
                case enumDealItemGroupRuleFieldType.BuyQuantity:
                    return "Buy Quantity";
                case enumDealItemGroupRuleFieldType.GetQuantityFree:
                    return "Get Quantity Free";
                case enumDealItemGroupRuleFieldType.GetAmountOff:
                    return "Get Amount Off";
                case enumDealItemGroupRuleFieldType.GetPerecentOff:
                    return "Get Perscent Off";
                default:
                    return "Item's in Deal";
            }
        }

        /// <summary>
        /// FULL_CRUST is shown as Right and HALF_CRUST as Left; null or any other id gives an empty
        /// string.
        /// </summary>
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
        /// <summary>
        /// Unmatched ids become WHOLE.
        /// </summary>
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
        

        /// <summary>
        /// A null id matches no case and gives Unknown, as does any unlisted id.
        /// </summary>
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

        /// <summary>
        /// Rounds a price to the nearest five cents from its decimal text: the first two fraction
        /// digits are read, and the second one decides. Digits 1 or 2 drop to the lower tenth; 3,
        /// 4, 6 or 7 go to that tenth plus 0.05; 8 or 9 add 0.10; 0 or 5 keep decimal.Round to two
        /// places. For 12.37 the digits are 37, giving 12 + 0.3 + 0.05 = 12.35. 12.38 becomes
        /// 12.40, 12.31 becomes 12.30, and digits past the second are dropped in the adjusted
        /// cases.
        /// </summary>
        public decimal RoundOff(decimal amount)
        {
            // The text depends on the current culture and on the value's scale. When the separator
            // is not a period, or fewer than two fraction digits are written as in 12.3, only the
            // two-place rounding on the next line applies.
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
                            // secondaryAmount / 10 is integer division that gives the tenths
                            // digit, and multiplying by 0.01 then dividing by 0.1 scales it to
                            // tenths; for 37 this is 3 × 0.01 / 0.1 = 0.3.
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
            // Formatting with n2 and parsing back fixes the result at two decimal places, so 12.4
            // is returned as 12.40.
            return Convert.ToDecimal(retData.ToString("n2"));
        }

        /// <summary>
        /// Gives a two-decimal string with the culture's group separators, so 1234.5 becomes
        /// 1,234.50 under an English culture.
        /// </summary>
        public string FormatDecimal(decimal value)
        {
            return value.ToString("n2"); ;
        }

        /// <summary>
        /// Rounds to two places by formatting with n2 and parsing the text back, so 2.346 becomes
        /// 2.35; the discount methods below return through this.
        /// </summary>
        public decimal RoundOffTwoDecimal(decimal value)
        {
            return Convert.ToDecimal(value.ToString("n2"));
        }

        /// <summary>
        /// Reports whether RoundOff would only round to two places. It gives true when the second
        /// fraction digit is 0 or 5, when fewer than two fraction digits are written, or when the
        /// text has no period. So 4.35 and 4.3 give true, and 4.37 gives false.
        /// </summary>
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

        /// <summary>
        /// Truncates toward zero at two places instead of rounding, by subtracting the remainder
        /// modulo 0.01; 5.679 gives 5.67 and -5.679 gives -5.67.
        /// </summary>
        public decimal FormatDecimalNoRoundOff(decimal number)
        {
            decimal factor = (decimal)Math.Pow(10, -2);
            return Convert.ToDecimal((number - number % factor).ToString("n2"));
        }

        /// <summary>
        /// Builds a discount label. PERCENT with showAmount gives text like $20.00 @ 10%. VALUE
        /// gives $20.00 @ $5, or just @ $5 without showAmount. Numbers are inserted with their
        /// default formatting, so each value's own scale shows. Any other rate type returns null.
        /// </summary>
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

        /// <summary>
        /// Computes the discount on a line of quatity units. PERCENT rates over 100 are capped, so
        /// amount 12.50, quantity 2 and rate 10 give 2.50, while rate 150 gives 25.00. A VALUE rate
        /// is one fixed amount for the whole line, capped at the line total: amount 4, quantity 2
        /// and rate 10 give 8.00, and rate 5 gives 5.00. A non-positive amount under VALUE, or any
        /// other rate type, gives 0.00.
        /// </summary>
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

        /// <summary>
        /// Computes the share of a discount that falls on one item price. PERCENT applies the rate
        /// to unitPrice with no cap. VALUE spreads a fixed order discount in proportion to price:
        /// subTotal 50, rate 5 and unitPrice 20 give a ratio of 0.1 and a result of 2.00. A
        /// subTotal of zero or less gives 0.00 and avoids dividing by zero.
        /// </summary>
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

        /// <summary>
        /// Copies the items into a new List, or returns null for a null collection; the items
        /// themselves remain the same references.
        /// </summary>
        public List<T> ConvertObservableCollectionToList<T>(ObservableCollection<T> list)
        {
            List<T> result = null;            
            result = list != null ? list.ToList() : null;
            return result;
        }

        /// <summary>
        /// Prefixes the order type number to the local time, written as day, month, two-digit year,
        /// hours, minutes and seconds. Two calls with the same type in the same second return the
        /// same text, and the length grows with the digits of orderType.
        /// </summary>
        public string GetTicketNo(int orderType)
        {
            return orderType.ToString() + DateTime.Now.ToString("ddMMyyHHmmss");
        }

        public string GetOrderOrigin(bool isOnline)
       {            
            return isOnline ? "Online" : "Store";
        }

        /// <summary>
        /// Unmatched ids, including OrderNotLock's own value, become OrderNotLock.
        /// </summary>
        public LockType GetLockType(int lockType)
        {
            switch (lockType)
            {
                case (int)LockType.OrderLockOnEdit:
                    return LockType.OrderLockOnEdit;
                case (int)LockType.OrderLockOnSettle:
                    return LockType.OrderLockOnSettle;
                case (int)LockType.OrderLockOnVoid:
                    return LockType.OrderLockOnVoid;
                case (int)LockType.OrderLockForView:
                    return LockType.OrderLockForView;
                default:
                    return LockType.OrderNotLock;
            }
        }

        /// <summary>
        /// OrderNotLock and any unlisted value both read Order not locked.
        /// </summary>
        public string GetLockTypeName(LockType lockType)
        {
            switch(lockType)
            {
                case LockType.OrderLockOnEdit:
                    return "Edit";
                case LockType.OrderLockOnSettle:
                    return "Settle";
                case LockType.OrderLockOnVoid:
                    return "Void";
                case LockType.OrderLockForView:
                    return "View";
                case LockType.OrderNotLock:
                    return "Order not locked";
                default:
                    return "Order not locked";
            }
        }

        /// <summary>
        /// Both arms of each conditional give the same text, so the title depends only on
        /// isRequired: At Least One when it is true, Optional when it is false.
        /// </summary>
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
