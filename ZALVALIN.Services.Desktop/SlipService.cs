/*
 * Builds printer content for kitchen tickets, customer receipts and shift-closing reports as
 * ordered lists of PrinterContent entries, and manages the print-state flags of orders. Each entry
 * carries text, a command type and two flags: isPrint and isLineFeed. A caller joins the blocks in
 * order: header, order info, items, totals, footer, then AutoCutPaper. All text is laid out for a
 * 40-character line, and long text is wrapped by GetTotalLines and GetLineIndex. Items are routed
 * to printers through ItemPrinter mappings. Order and order-item flags are read and changed
 * through the unit of work or raw SQLite queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Desktop.Models;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using ZALVALIN.DataAccess.SQLiteNet;
using ZALVALIN.POS.Printer;
using OrderItem = ZALVALIN.Domain.Desktop.Models.OrderItem;
using OrderTax = ZALVALIN.Domain.Desktop.Models.OrderTax;

namespace ZALVALIN.Services.Desktop
{
    /// <summary>
    /// Holds no mutable state of its own: besides the injected services there are only layout
    /// constants, so the formatting methods depend on their arguments, the clock and the active
    /// store.
    /// </summary>
    public class SlipService : ISlipService
    {
        /// <summary>
        /// Repository access for orders, order items and item-printer mappings; the Update and
        /// Cancel methods change entities through it and then await Complete once.
        /// </summary>
        private readonly IUnitOfWorkDesktop unitOfWork;
        /// <summary>
        /// Exposes the SQLite connection that runs the SQL text sqlQueryService returns for a
        /// SqlQueryType, for the default printer and the unpaid-order lists.
        /// </summary>
        private readonly ILocalDatabaseService localDbService;
        private readonly ISqlQueryService sqlQueryService;
        /// <summary>
        /// Resolver from a PrinterModel to an IPOSPrinter; it is protected so derived classes can
        /// reach it. The builders here only return content lists and send nothing to a printer
        /// themselves.
        /// </summary>
        protected readonly Func<PrinterModel, IPOSPrinter> printerServiceResolver;
        /// <summary>
        /// Supplies the crust-area text for toppings, two-decimal rounding for discounts and taxes,
        /// and the order type name, status name and date format used by FormatOrderDetails.
        /// </summary>
        private readonly IHelperService helperService;
        /// <summary>
        /// Used by the three shift-end slips to load the activated store, which provides both the
        /// header block and the footer website.
        /// </summary>
        private readonly IStoreService storeService;

        /// <summary>
        /// Two-space left margin for the order info lines, the date line and the cashier, host and
        /// "OTHER CASHIER" labels.
        /// </summary>
        private const int slipMargin = 2;
        /// <summary>
        /// Line width in characters. Every padding sum is measured against it, so a line fills
        /// exactly 40 characters when its text fits the room left for it.
        /// </summary>
        private const int charPerLine = 40;

        /// <summary>
        /// The quantity column is this padding plus the four characters of qtyTitle, six characters
        /// in all; quantities are right-aligned to end at column 6.
        /// </summary>
        private const int qtyLeftPadding = 2;
        private const string qtyTitle = "Qty.";
        private const string itemTitle = "Item";
        /// <summary>
        /// Item names start after the six-character quantity column plus these two spaces, at
        /// column 8, and wrapped item lines are indented by the same eight spaces.
        /// </summary>
        private const int itemLeftPadding = 2;
        /// <summary>
        /// Every formatted price is preceded by at least five spaces. GetItemPriceFormatted adds
        /// one more space for each character by which the widest price falls short of the five
        /// characters of priceTitle.
        /// </summary>
        private const int priceLeftPadding = 5;
        private const string priceTitle = "Price";

        /// <summary>
        /// Modifier group and pizza topping group names sit one column further in than item names,
        /// at column 9. Modifier choices and single toppings sit one column further still, at
        /// column 10.
        /// </summary>
        private const int modifierLeftPadding = 1;
        private const int choiceLeftPadding = 1;

        public SlipService(IUnitOfWorkDesktop unitOfWork, ILocalDatabaseService localDbService, ISqlQueryService sqlQueryService, Func<PrinterModel, IPOSPrinter> printerServiceResolver,
            IHelperService helperService, IStoreService storeService)
        {
            this.unitOfWork = unitOfWork;
            this.localDbService = localDbService;
            this.sqlQueryService = sqlQueryService;
            this.printerServiceResolver = printerServiceResolver;
            this.helperService = helperService;
            this.storeService = storeService;
        }

        /// <summary>
        /// An empty Normal entry that is printed with a line feed; the shift-end reports use it as
        /// a blank separator line.
        /// </summary>
        private PrinterContent GetEmptyLineCommandContent()
        {
            return new PrinterContent()
            {
                content = string.Empty,
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true,
            };
        }

        /// <summary>
        /// A command-only entry, with nothing printed and no feed, that switches on double height.
        /// Each use is followed by GetCancelDoubleHeightCommandContent after the enlarged text, so
        /// only that text grows.
        /// </summary>
        private PrinterContent GetDoubleHeightCommandContent()
        {
            return new PrinterContent()
            {
                content = string.Empty,
                commandType = PrintCommandType.DoubleHeight,
                isPrint = false,
                isLineFeed = false,
            };
        }

        /// <summary>
        /// A command-only entry that ends double height and width, closing the enlarged text that
        /// GetDoubleHeightCommandContent opened.
        /// </summary>
        private PrinterContent GetCancelDoubleHeightCommandContent()
        {
            return new PrinterContent()
            {
                content = string.Empty,
                commandType = PrintCommandType.CancelDoubleHeightWidth,
                isPrint = false,
                isLineFeed = false,
            };
        }

        /// <summary>
        /// Prints the local time at build time as MM/dd/yyyy h:mm:ss tt, not a time taken from the
        /// slip data. The text gets no padding here.
        /// </summary>
        private PrinterContent GetCurrentDateCenterCommandContent()
        {
            return new PrinterContent()
            {
                content = DateTime.Now.ToString("MM/dd/yyyy h:mm:ss tt"),
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true,
            };
        }

        /// <summary>
        /// Runs the SQL text registered under GetDefaultPrinter on the SQLite connection and maps
        /// the first matching row to a Printer.
        /// </summary>
        public async Task<Printer> GetDefaultPrinter()
        {
            Printer printer = await localDbService.database.FindWithQueryAsync<Printer>(sqlQueryService.GetQuery(SqlQueryType.GetDefaultPrinter));
            return printer;
        }

        /// <summary>
        /// Loads the ItemPrinter mappings for the given item ids through ItemPrinterSpecification.
        /// Its result is the list that GetPrinterItem, GetDefaultPrinterItem and
        /// GetItemUniquePrinter take.
        /// </summary>
        public async Task<List<ItemPrinter>> GetItemsPrinter(List<string> listItemIds)
        {
            ISpecification<ItemPrinter> spec = new ItemPrinterSpecification(listItemIds);
            return await unitOfWork.itemPrinterRepository.Find(spec);
        }

        /// <summary>
        /// Builds the store block: the name in double height, then the address, a "city, state -
        /// postalCode" line and the phone, each on its own line. The values are printed unchanged;
        /// a null part of the city line interpolates as empty text.
        /// </summary>
        public List<PrinterContent> GetSlipHeader(string storeName, string address, string state, string city, string postalCode, string phone)
        {
            string storeAddress = address;
            string cityStatePostalCode = $"{city}, {state} - {postalCode}";
            List<PrinterContent> contentList = new List<PrinterContent>(); ;
            // The DoubleHeight and CancelDoubleHeightWidth command entries around the store name
            // enlarge only that line; the address lines after them print at normal size.
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.DoubleHeight, isPrint = false, isLineFeed = false });
            contentList.Add(new PrinterContent { content = storeName, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.CancelDoubleHeightWidth, isPrint = false, isLineFeed = false });
            // A command-only feed, with isPrint false and isLineFeed true, between the name and
            // the address; a matching one closes the block.
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = false, isLineFeed = true });
            contentList.Add(new PrinterContent { content = storeAddress, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = cityStatePostalCode, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = phone, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = false, isLineFeed = true });
            return contentList;
        }

        /// <summary>
        /// Builds the closing lines: a command-only feed, an empty printed line, an optional
        /// website line and the thanks note passed in.
        /// </summary>
        public List<PrinterContent> GetSlipFooter(string websiteAddress, string thanksNote)
        {
            List<PrinterContent> contentList = new List<PrinterContent>(); ;
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = false, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            // The website line is left out when the address is null or blank, so the footer has
            // three or four entries.
            if (!string.IsNullOrWhiteSpace(websiteAddress))
            {
                contentList.Add(new PrinterContent { content = "Website : " + websiteAddress, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            }
            contentList.Add(new PrinterContent { content = thanksNote, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            return contentList;
        }

        /// <summary>
        /// Returns the spaces needed to pad content out to a full 40-character line; for example,
        /// 30 characters of content give 10 spaces. Blank content, or content of 40 characters or
        /// more, gives an empty string because the loop never runs.
        /// </summary>
        private string GetEmptyString(string content)
        {
            string empty = string.Empty;
            if (!string.IsNullOrWhiteSpace(content))
            {
                for (int i = 0; i < charPerLine - content.Length; i++)
                {
                    empty += " ";
                }
            }
            return empty;
        }

        /// <summary>
        /// Builds one 40-character line with the date at the left margin and the time flush right.
        /// An unparsable or null date falls back to the current time instead of failing. Example:
        /// the 2-space margin, a 10-character date and a 6-character time leave 40 - (2 + 10 + 6) =
        /// 22 spaces between them.
        /// </summary>
        private string GetOrderDateContent(string date)
        {
            DateTime result;
            string leftDate = string.Empty;
            string rightTime = string.Empty;

            // TryParse uses the current culture, so the stored OrderDate string must be in a form
            // that culture reads, or the print time is shown instead.
            if (DateTime.TryParse(date, out result))
            {
                leftDate = result.ToString("MM/dd/yyyy");
                rightTime = result.ToString("h:mmtt");
            }
            else
            {
                result = DateTime.Now;
                leftDate = result.ToString("MM/dd/yyyy");
                rightTime= result.ToString("h:mmtt");
            }

            // The gap is computed from the actual lengths, so a 7-character time gets one space
            // less and the line stays at 40.
            string empty = GetEmptyString(charPerLine - (slipMargin + leftDate.Length + rightTime.Length));

            return GetEmptyString(slipMargin) + leftDate + empty + rightTime;
        }

        /// <summary>
        /// Lines for a dine-in order: an optional host line, then the table and the guest. The
        /// order must really be a DineInOrder, because the cast throws InvalidCastException for any
        /// other runtime type.
        /// </summary>
        private List<PrinterContent> GetDineInOrderInfo(IOrder order, string staff)
        {
            List<PrinterContent> contentList = new List<PrinterContent>();

            // The host line is skipped when staff is blank; the table and guest lines are always
            // added, even when their values are empty.
            if (!string.IsNullOrWhiteSpace(staff))
            {
                contentList.Add(new PrinterContent
                {
                    content = GetEmptyString(slipMargin) + "Host : " + staff,
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });
            }
            var tempOrder = (DineInOrder)order;

            contentList.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Table: " + tempOrder.TableName,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });

            contentList.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Guest: " + tempOrder.Guest,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });

            return contentList;
        }
        /// <summary>
        /// Lines for a take-away order; the order must really be a TakeAwayOrder for the cast to
        /// succeed.
        /// </summary>
        private List<PrinterContent> GetTakeAwayOrderInfo(IOrder order)
        {
            List<PrinterContent> contentList = new List<PrinterContent>();
            var tempOrder = (TakeAwayOrder)order;
            // Walk-in orders print the fixed "Customer: Walk In" label; all other orders print the
            // phone from CustomerInfo, which must be set for them.
            if (!tempOrder.IsWalkIn)
            {
                contentList.Add(new PrinterContent
                {
                    content = GetEmptyString(slipMargin) + "Customer Phone: " + tempOrder.CustomerInfo.Phone,
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });
            }
            else
            {
                contentList.Add(new PrinterContent
                {
                    content = GetEmptyString(slipMargin) + "Customer: Walk In",
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });

            }
            return contentList;
        }

        /// <summary>
        /// Lines for a delivery order: the customer phone and the delivery address are always
        /// printed. CustomerInfo and CustomerDeliveryAddress are read without checks, so both must
        /// be set.
        /// </summary>
        private List<PrinterContent> GetDeliveryOrderInfo(IOrder order)
        {
            List<PrinterContent> contentList = new List<PrinterContent>();
            var tempOrder = (DeliveryOrder)order;

            // Each line is margin-indented text with CenterBold, like the dine-in and take-away
            // lines, so all the order info lines look alike.
            contentList.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Customer Phone: " + tempOrder.CustomerInfo.Phone,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });

            contentList.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Address: " + tempOrder.CustomerDeliveryAddress.Address,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });

            return contentList;
        }

        /// <summary>
        /// Builds the order block at the top of a ticket: the order number in double height, the
        /// date line, the lines for the order type, then the order name in double height with an
        /// optional void notice. A null order gives an empty list, so callers can append the result
        /// without checking.
        /// </summary>
        public List<PrinterContent> GetOrderBasicInfo(IOrder order, string staff, bool isVoid = false)
        {
            List<PrinterContent> contentList = new List<PrinterContent>();
            if (order != null)
            {
                contentList.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.DoubleHeight,
                    isPrint = false,
                    isLineFeed = false
                });
                contentList.Add(new PrinterContent
                {
                    content = "#" + order.OrderNo,
                    commandType = PrintCommandType.Normal,
                    isPrint = true,
                    isLineFeed = true
                });
                contentList.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.CancelDoubleHeightWidth,
                    isPrint = false,
                    isLineFeed = false
                });

                // The order's own OrderDate is printed here; the print time is used only when that
                // string cannot be parsed.
                contentList.Add(new PrinterContent
                {
                    content = GetOrderDateContent(order.OrderDate),
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });

                //DINEIN
                if (order.OrderType == enumOrderType.DineIn)
                {
                    // The three type checks compare the same OrderType value, so at most one of
                    // them adds lines; an order of any other type gets no extra lines.
                    var temp = GetDineInOrderInfo(order, staff);
                    if (temp != null && temp.Count > 0)
                    {
                        contentList.AddRange(temp);
                    }
                }
                //TAKEAWAY
                if (order.OrderType == enumOrderType.TakeAway)
                {
                    var temp = GetTakeAwayOrderInfo(order);
                    if (temp != null && temp.Count > 0)
                    {
                        contentList.AddRange(temp);
                    }
                }

                //DELIVERY
                if (order.OrderType == enumOrderType.Delivery)
                {
                    var temp = GetDeliveryOrderInfo(order);
                    if (temp != null && temp.Count > 0)
                    {
                        contentList.AddRange(temp);
                    }
                }

                // The order name and the void notice share one double-height section, which the
                // CancelDoubleHeightWidth entry closes.
                contentList.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.DoubleHeight,
                    isPrint = false,
                    isLineFeed = false
                });
                // isLineFeed is true only for a void order, so "Whole Order VOID" follows the name
                // on a new line. In both cases the last text entry has no feed of its own, and the
                // empty printed entry with a feed closes the block. A null name prints as empty
                // text.
                contentList.Add(new PrinterContent
                {
                    content = order.OrderName ?? "",
                    commandType = PrintCommandType.Normal,
                    isPrint = true,
                    isLineFeed = (isVoid == true ? true : false)
                });
                // The void notice is added only when the caller passes isVoid; nothing in the
                // order itself is checked for it.
                if (isVoid)
                {
                    contentList.Add(new PrinterContent
                    {
                        content = "Whole Order VOID",
                        commandType = PrintCommandType.Normal,
                        isPrint = true,
                        isLineFeed = false
                    });
                }
                contentList.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.CancelDoubleHeightWidth,
                    isPrint = false,
                    isLineFeed = false
                });
                // This empty printed entry with a line feed ends whichever text entry came last
                // without a feed.
                contentList.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.Normal,
                    isPrint = true,
                    isLineFeed = true
                });
            }
            return contentList;
        }

        /// <summary>
        /// Ends a slip: one command-only feed, three empty printed lines, then the PaperCut
        /// command, so blank lines are fed before the cut. The shift-end reports append it last.
        /// </summary>
        public List<PrinterContent> AutoCutPaper()
        {
            List<PrinterContent> contentList = new List<PrinterContent>();

            // The blank lines come first, so the last text line is fed past the cut.
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = false, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.Normal, isPrint = true, isLineFeed = true });
            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.PaperCut, isPrint = true, isLineFeed = true });

            return contentList;
        }

        /// <summary>
        /// A single OpenCashDrawer command entry that prints no text; it is a separate list from
        /// the slip blocks, so callers add it only where the drawer should open.
        /// </summary>
        public List<PrinterContent> OpenCashDrawer()
        {
            List<PrinterContent> contentList = new List<PrinterContent>();

            contentList.Add(new PrinterContent { content = string.Empty, commandType = PrintCommandType.OpenCashDrawer, isPrint = true, isLineFeed = true });

            return contentList;
        }

        /// <summary>
        /// Returns emptyCharCount spaces. A zero or negative count gives an empty string, which is
        /// how every padding sum in this class absorbs text that is wider than its column.
        /// </summary>
        private string GetEmptyString(int emptyCharCount)
        {
            string empty = string.Empty;

            for (int i = 0; i < emptyCharCount; i++)
            {
                empty += " ";
            }
            return empty;
        }

        /// <summary>
        /// Right-aligns the quantity in the six-character column with 2 + (4 - digits) spaces. For
        /// example, 3 gives five spaces and "3", and 12 gives four spaces and "12". The result
        /// stays six characters wide up to six digits; longer numbers get no padding and widen the
        /// line.
        /// </summary>
        private string GetItemQuantityFormatted(int quantity)
        {
            string qty = quantity.ToString();
            int remainingPadding = qtyTitle.Length - qty.Length;
            string empty = GetEmptyString(qtyLeftPadding + remainingPadding);
            return empty + qty;
        }

        /// <summary>
        /// Formats the price with two decimals, using the culture's decimal separator, after 5
        /// spaces plus the amount by which maxPriceLength falls short of five. Example:
        /// maxPriceLength 4 and price 12.5 give six spaces and "12.50", 11 characters in all.
        /// </summary>
        private string GetItemPriceFormatted(decimal price, int maxPriceLength)
        {
            string formattedPrice = string.Format("{0:0.00}", price);
            // A maxPriceLength of five or more is clamped to zero extra here, so the report lines,
            // which pass 12, always get exactly five leading spaces.
            int remainingPadding = priceTitle.Length - maxPriceLength;
            if (remainingPadding < 0)
                remainingPadding = 0;
            string empty = GetEmptyString(priceLeftPadding + remainingPadding);
            return empty + formattedPrice;
        }

        /// <summary>
        /// Ceiling of titleLength / spaceAvailable, which is the number of chunks the text needs.
        /// Example: 70 characters at 34 give 70 % 34 = 2, so 70 / 34 + 1 = 3 chunks, while 68 at 34
        /// give exactly 2. A length of zero gives zero chunks, so the callers add no lines.
        /// spaceAvailable is a divisor and must be above zero.
        /// </summary>
        private int GetTotalLines(int spaceAvailable, int titleLength)
        {
            int totalLines = 1;
            if (titleLength % spaceAvailable == 0)
            {
                totalLines = titleLength / spaceAvailable;
            }
            else
            {
                totalLines = titleLength / spaceAvailable + 1;
            }
            return totalLines;
        }

        /// <summary>
        /// Sets the Substring bounds of chunk lineNumber: it starts at lineNumber * spaceAvailable
        /// and is a full chunk while text remains after it, otherwise the remainder. Example for 70
        /// characters at 34: chunk 0 is (0, 34); chunk 1 is (34, 34) because 70 - 68 = 2 &gt; 0;
        /// chunk 2 is (68, 2). lineNumber must stay below the count from GetTotalLines, or the
        /// length goes negative and Substring throws.
        /// </summary>
        private void GetLineIndex(int lineNumber, int titleLength, int spaceAvailable, ref int startIndex, ref int length)
        {
            // When the text ends exactly on a chunk edge, the remainder branch still gives a full
            // chunk: for 68 characters at 34, chunk 1 is (34, 34).
            startIndex = lineNumber * spaceAvailable;
            length = titleLength - (lineNumber + 1) * spaceAvailable;

            if (length > 0)
            {
                length = spaceAvailable;
            }
            else
            {
                length = titleLength - (lineNumber * spaceAvailable);
            }
        }

        /// <summary>
        /// Wraps an item name for a kitchen ticket. The string starts with the 2-space item indent,
        /// so the first chunk follows the six-character quantity entry written just before it and
        /// the name starts at column 8. Each later chunk gets an 8-space indent to line up under
        /// it. The size is added in brackets when present.
        /// </summary>
        private List<PrinterContent> GetItemFormatted(string group, string name, string size, ModificationType modificationType, SlipType slipType)
        {
            string formattedString = $"{GetEmptyString(itemLeftPadding)}{name} [{size}]";
            if (string.IsNullOrWhiteSpace(size))
            {
                formattedString = GetEmptyString(itemLeftPadding) + name;
            }
            // For SlipType.ReSend the VOID suffix is never added; otherwise deleted lines and
            // lines of a voided order get "     VOID" after the name.
            if (slipType != SlipType.ReSend)
            {
                if (modificationType == ModificationType.Deleted || modificationType == ModificationType.VoidOrder)
                {
                    formattedString += "     VOID";
                }
            }
            // 40 - (2 + 4) = 34 characters, the line minus the quantity column, because the
            // quantity entry fills the start of the first line. Example: a 40-character name plus
            // its indent is 42, which makes a 34-character first chunk and an 8-character second
            // chunk.
            int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length);
            int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);

            List<PrinterContent> listItem = new List<PrinterContent>();
            for (int i = 0; i < totalLines; i++)
            {
                int startIndex = 0;
                int length = 0;
                GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                string item = string.Empty;
                item = formattedString.Substring(startIndex, length);
                // A later chunk that has text keeps its own leading spaces after the indent. A
                // chunk of only spaces becomes just the indent, which the blank check then drops,
                // so no empty continuation lines are printed.
                if (i > 0)
                {
                    if (item.Trim() != string.Empty)
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item;
                    }
                    else
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item.Trim();
                    }
                }
                // Only non-blank lines become entries, so a name that is empty gives no item line
                // at all.
                if (!string.IsNullOrWhiteSpace(item))
                {
                    listItem.Add(new PrinterContent
                    {
                        content = item,
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = true
                    });
                }
            }
            return listItem;
        }

        /// <summary>
        /// Wraps the item notes, with the seats first when seats is given, as in "Seat: 1,2 Notes:
        /// no onions". No quantity entry comes before these lines, so the 8-space indent is put
        /// inside the string itself.
        /// </summary>
        private List<PrinterContent> GetItemCommentsFormatted(string comments, string seats)
        {
            string formattedString = string.Empty;

            // The seat prefix is added only for non-blank seats; the comments text is used as
            // passed.
            if (!string.IsNullOrWhiteSpace(seats))
            {
                formattedString = $"{GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding)}Seat: {seats} Notes: {comments}";
            }
            else
            {
                formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + "Notes: " + comments;
            }

            // Chunks are cut at 34 characters including the leading indent, so the first line
            // holds 8 spaces and 26 characters of notes; later chunks get their own 8-space
            // indent.
            int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length);
            int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);

            List<PrinterContent> listItem = new List<PrinterContent>();
            for (int i = 0; i < totalLines; i++)
            {
                int startIndex = 0;
                int length = 0;
                GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                string item = string.Empty;
                item = formattedString.Substring(startIndex, length);
                if (i > 0)
                {
                    if (item.Trim() != string.Empty)
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item;
                    }
                    else
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item.Trim();
                    }
                }
                if (!string.IsNullOrWhiteSpace(item))
                {
                    listItem.Add(new PrinterContent
                    {
                        content = item,
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = true
                    });
                }
            }
            return listItem;
        }

        /// <summary>
        /// Wraps an item name on a customer receipt and puts the price on the first line. The room
        /// for text is what is left of 40 after the quantity column, the item indent and the
        /// formatted price: with an 11-character price, 40 - (2 + 4 + 2 + 11) = 21. Later chunks
        /// get the 8-space indent and no price.
        /// </summary>
        private List<PrinterContent> GetItemFormatted(string group, string name, string size, decimal price, int maxPriceLength)
        {
            string formattedString = name + " [" + size + "]";
            // When the size is blank, only the name is used, with null taken as empty. If that
            // leaves no text, zero lines are built and the price is not printed either.
            if (string.IsNullOrWhiteSpace(size))
            {
                formattedString = name ?? "";
            }
            string formattedPrice = GetItemPriceFormatted(price, maxPriceLength);
            int titleLength = formattedString.Length;
            // The room depends on this item's own formatted price, so each first line still adds
            // up to 40 and every price ends at column 40, under "Price".
            int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + formattedPrice.Length);
            int totalLines = GetTotalLines(spaceAvailable, titleLength);

            List<PrinterContent> listItem = new List<PrinterContent>();
            for (int i = 0; i < totalLines; i++)
            {
                int startIndex = 0;
                int length = 0;
                GetLineIndex(i, titleLength, spaceAvailable, ref startIndex, ref length);

                string item = string.Empty;
                item = formattedString.Substring(startIndex, length);

                // The first chunk gets the item indent, padding up to the room and then the price;
                // later chunks get the 8-space indent and follow the same whitespace rule as the
                // kitchen lines.
                if (i > 0)
                {
                    if (item.Trim() != string.Empty)
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item;
                    }
                    else
                    {
                        item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding) + item.Trim();
                    }
                }
                else
                {
                    // The padding is clamped at zero because a longer name wraps and its first
                    // chunk already fills the room. Example: "Fries" in a 21-character room gets
                    // 16 spaces before the price.
                    int extraPaddingLeft = spaceAvailable - titleLength;
                    if (extraPaddingLeft < 0) extraPaddingLeft = 0;
                    item = GetEmptyString(itemLeftPadding) + item + GetEmptyString(extraPaddingLeft) + formattedPrice;
                }

                if (!string.IsNullOrWhiteSpace(item))
                {
                    listItem.Add(new PrinterContent
                    {
                        content = item,
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = true
                    });
                }
            }
            return listItem;
        }

        /// <summary>
        /// Kitchen layout of modifier groups: each group name is indented 9 spaces and cut at 31
        /// characters, followed by its choices. A group with no choices still prints its name.
        /// </summary>
        private List<PrinterContent> GetModifiersFormatted(List<MenuItemModifierGroup> listModifier)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listModifier != null && listModifier.Count > 0)
            {
                foreach (MenuItemModifierGroup subItem in listModifier)
                {
                    // The indent is part of the string being cut, so only the first chunk is
                    // indented; later chunks print as cut, with no prefix added.
                    string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + subItem.Name;
                    int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding);
                    int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                    for (int i = 0; i < totalLines; i++)
                    {
                        int startIndex = 0;
                        int length = 0;
                        GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                        string item = string.Empty;
                        item = formattedString.Substring(startIndex, length);
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            listItemLines.Add(new PrinterContent
                            {
                                content = item,
                                commandType = PrintCommandType.CenterBold,
                                isPrint = true,
                                isLineFeed = true
                            });
                        }
                    }
                    // Choices are added right after their group, so each group's choices stay
                    // together under its name.
                    if (subItem.listChoice != null && subItem.listChoice.Count > 0)
                    {
                        listItemLines.AddRange(GetModifierChoicesFormatted(subItem.listChoice));
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Kitchen layout of modifier choices: each name is indented 10 spaces and cut at 30
        /// characters. As with group names, only the first chunk carries the indent, and chunks of
        /// only spaces are dropped.
        /// </summary>
        private List<PrinterContent> GetModifierChoicesFormatted(List<MenuItemModifierGroupChoice> listChoice)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listChoice != null && listChoice.Count > 0)
            {
                foreach (MenuItemModifierGroupChoice subItem in listChoice)
                {
                    // A null choice name concatenates as empty, which leaves only the indent, so
                    // that choice prints nothing.
                    string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + subItem.Name;
                    int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding);
                    int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                    for (int i = 0; i < totalLines; i++)
                    {
                        int startIndex = 0;
                        int length = 0;
                        GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                        string item = string.Empty;
                        item = formattedString.Substring(startIndex, length);
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            listItemLines.Add(new PrinterContent
                            {
                                content = item,
                                commandType = PrintCommandType.CenterBold,
                                isPrint = true,
                                isLineFeed = true
                            });
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Customer-receipt version of the modifier groups. The group names are laid out exactly as
        /// on the kitchen ticket, while the choices go through the priced overload with the item
        /// quantity.
        /// </summary>
        private List<PrinterContent> GetModifiersFormatted(List<MenuItemModifierGroup> listModifier, int maxPriceLength, int qty)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listModifier != null && listModifier.Count > 0)
            {
                foreach (MenuItemModifierGroup subItem in listModifier)
                {
                    string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + subItem.Name;
                    int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding);
                    int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                    for (int i = 0; i < totalLines; i++)
                    {
                        int startIndex = 0;
                        int length = 0;
                        GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                        string item = string.Empty;
                        item = formattedString.Substring(startIndex, length);
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            listItemLines.Add(new PrinterContent
                            {
                                content = item,
                                commandType = PrintCommandType.CenterBold,
                                isPrint = true,
                                isLineFeed = true
                            });
                        }
                    }
                    if (subItem.listChoice != null && subItem.listChoice.Count > 0)
                    {
                        // maxPriceLength and qty are passed on unchanged, so each choice price is
                        // its unit price times the item quantity.
                        listItemLines.AddRange(GetModifierChoicesFormatted(subItem.listChoice, maxPriceLength, qty));
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Prints each choice name at column 10 with UnitPrice * qty flush right. Example:
        /// UnitPrice 0.50, qty 3 and maxPriceLength 4 give "1.50" after six spaces, 10 characters.
        /// The room is then 40 - (10 + 10) = 20, so "Extra cheese" (12) gets 8 spaces and the line
        /// is 10 + 12 + 8 + 10 = 40.
        /// </summary>
        private List<PrinterContent> GetModifierChoicesFormatted(List<MenuItemModifierGroupChoice> listChoice, int maxPriceLength, int qty)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listChoice != null && listChoice.Count > 0)
            {
                foreach (MenuItemModifierGroupChoice subItem in listChoice)
                {
                    // A null name becomes empty text, which gives zero lines, so that choice's
                    // price is not printed.
                    string formattedString = subItem.Name ?? "";
                    // The price is the line total for the item quantity, not the unit price,
                    // matching how the item line's width was measured.
                    string formattedPrice = GetItemPriceFormatted(subItem.UnitPrice * qty, maxPriceLength);
                    int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding + formattedPrice.Length);
                    int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                    for (int i = 0; i < totalLines; i++)
                    {
                        int startIndex = 0;
                        int length = 0;
                        GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                        string item = string.Empty;
                        item = formattedString.Substring(startIndex, length);

                        if (i > 0)
                        {
                            if (item.Trim() != string.Empty)
                            {
                                item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item;
                            }
                            else
                            {
                                item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item.Trim();
                            }
                        }
                        else
                        {
                            // The padding is clamped at zero for names longer than the room; the
                            // first chunk then fills the room exactly and later chunks get the
                            // 10-space indent only.
                            int extraPaddingLeft = spaceAvailable - formattedString.Length;
                            if (extraPaddingLeft < 0) extraPaddingLeft = 0;
                            item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item + GetEmptyString(extraPaddingLeft) + formattedPrice;
                        }

                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            listItemLines.Add(new PrinterContent
                            {
                                content = item,
                                commandType = PrintCommandType.CenterBold,
                                isPrint = true,
                                isLineFeed = true
                            });
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Kitchen layout of pizza topping groups. A group name is printed only when
        /// GetToppingsFormatted returns lines for it, so a group whose defaults are all kept prints
        /// nothing. Group names are indented 9 spaces, and unlike modifier names their later chunks
        /// get the 9-space indent too.
        /// </summary>
        private List<PrinterContent> GetPizzaToppingsFormatted(List<MenuItemPizzaToppingGroup> listToppingGroup)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listToppingGroup != null && listToppingGroup.Count > 0)
            {
                foreach (MenuItemPizzaToppingGroup subItem in listToppingGroup)
                {
                    // IsSelected || (IsDefault && !IsSelected) is the same as IsSelected ||
                    // IsDefault; it only rules out groups with no topping in play, and the
                    // toppings are chosen in GetToppingsFormatted.
                    if (subItem.listTopping.Any(x => x.IsSelected || (x.IsDefault && !x.IsSelected)))
                    {
                        string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + subItem.Name;
                        int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding);
                        int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                        if (subItem.listTopping != null && subItem.listTopping.Count > 0)
                        {
                            // The toppings are built before the group name so that the name can be
                            // left out when no topping line results.
                            List<PrinterContent> tempToppingFormattedLines = GetToppingsFormatted(subItem.listTopping);
                            if (tempToppingFormattedLines != null && tempToppingFormattedLines.Count > 0)
                            {
                                //Pizza Group Name
                                for (int i = 0; i < totalLines; i++)
                                {
                                    int startIndex = 0;
                                    int length = 0;
                                    GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                                    string item = string.Empty;
                                    item = formattedString.Substring(startIndex, length);
                                    if (i > 0)
                                    {
                                        if (item.Trim() != string.Empty)
                                        {
                                            item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + item;
                                        }
                                        else
                                        {
                                            item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + item.Trim();
                                        }
                                    }
                                    if (!string.IsNullOrWhiteSpace(item))
                                    {
                                        listItemLines.Add(new PrinterContent
                                        {
                                            content = item,
                                            commandType = PrintCommandType.CenterBold,
                                            isPrint = true,
                                            isLineFeed = true
                                        });
                                    }
                                }
                                listItemLines.AddRange(tempToppingFormattedLines);
                            }
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Lists only toppings that differ from the pizza's defaults. A selected non-default is an
        /// addition; an unselected default is a removal and gets a "     VOID" suffix. Selected
        /// defaults and unselected extras are skipped. The text is the name, the optional size name
        /// and the optional crust-area text, indented 10 spaces and cut at 30.
        /// </summary>
        private List<PrinterContent> GetToppingsFormatted(List<MenuItemPizzaTopping> listTopping)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listTopping != null && listTopping.Count > 0)
            {
                foreach (MenuItemPizzaTopping subItem in listTopping)
                {
                    // This is an exclusive or of IsSelected and IsDefault, so exactly one of the
                    // two changed cases reaches the body.
                    if ((subItem.IsSelected && !subItem.IsDefault) || (!subItem.IsSelected && subItem.IsDefault))
                    {
                        string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + subItem.Name;
                        if (!string.IsNullOrWhiteSpace(subItem.SizeName))
                        {
                            formattedString = formattedString + " " + subItem.SizeName;
                        }
                        // The crust area is looked up through helperService by id and added only
                        // when the topping has a CrustAreaId.
                        if (subItem.CrustAreaId.HasValue)
                        {
                            formattedString = formattedString + " " + helperService.GetCrustArea(subItem.CrustAreaId);
                        }
                        // Unselected and default is the removal case, marked VOID so the kitchen
                        // sees that a standard topping was taken off.
                        if (!subItem.IsSelected && subItem.IsDefault)
                        {
                            formattedString = formattedString + "     VOID";
                        }
                        int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding);
                        int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                        for (int i = 0; i < totalLines; i++)
                        {
                            int startIndex = 0;
                            int length = 0;
                            GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                            string item = string.Empty;
                            item = formattedString.Substring(startIndex, length);
                            if (i > 0)
                            {
                                if (item.Trim() != string.Empty)
                                {
                                    item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item;
                                }
                                else
                                {
                                    item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item.Trim();
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(item))
                            {
                                listItemLines.Add(new PrinterContent
                                {
                                    content = item,
                                    commandType = PrintCommandType.CenterBold,
                                    isPrint = true,
                                    isLineFeed = true
                                });
                            }
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Customer-receipt version of the topping groups. The group filter is the same exclusive
        /// or as the kitchen toppings, but the priced list keeps every selected topping. A group
        /// name therefore appears only when the group has a changed topping and at least one
        /// selected topping.
        /// </summary>
        private List<PrinterContent> GetPizzaToppingsFormatted(List<MenuItemPizzaToppingGroup> listToppingGroup, int maxPriceLength, int qty)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listToppingGroup != null && listToppingGroup.Count > 0)
            {
                foreach (MenuItemPizzaToppingGroup subItem in listToppingGroup)
                {
                    // A group is considered only if at least one topping differs from its default
                    // state, either added or removed.
                    if (subItem.listTopping.Any(x => (x.IsSelected && !x.IsDefault) || (!x.IsSelected && x.IsDefault)))
                    {
                        string formattedString = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + subItem.Name;
                        int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding);
                        int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                        if (subItem.listTopping != null && subItem.listTopping.Count > 0)
                        {
                            // The priced list can be empty even when the filter passed, for
                            // example when the only change is a removed default; then the group
                            // name is skipped too.
                            List<PrinterContent> tempToppingFormattedLines = GetToppingsFormatted(subItem.listTopping, maxPriceLength, qty);
                            if (tempToppingFormattedLines != null && tempToppingFormattedLines.Count > 0)
                            {
                                //Pizza Group Name
                                for (int i = 0; i < totalLines; i++)
                                {
                                    int startIndex = 0;
                                    int length = 0;
                                    GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                                    string item = string.Empty;
                                    item = formattedString.Substring(startIndex, length);
                                    if (i > 0)
                                    {
                                        if (item.Trim() != string.Empty)
                                        {
                                            item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + item;
                                        }
                                        else
                                        {
                                            item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding) + item.Trim();
                                        }
                                    }
                                    if (!string.IsNullOrWhiteSpace(item))
                                    {
                                        listItemLines.Add(new PrinterContent
                                        {
                                            content = item,
                                            commandType = PrintCommandType.CenterBold,
                                            isPrint = true,
                                            isLineFeed = true
                                        });
                                    }
                                }
                                listItemLines.AddRange(tempToppingFormattedLines);
                            }
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Prints every selected topping, default or not, with UnitPrice * qty flush right at
        /// column 40. Removed defaults are not listed on the customer receipt. The name, size and
        /// crust text carry no indent of their own.
        /// </summary>
        private List<PrinterContent> GetToppingsFormatted(List<MenuItemPizzaTopping> listTopping, int maxPriceLength, int qty)
        {
            List<PrinterContent> listItemLines = new List<PrinterContent>();

            if (listTopping != null && listTopping.Count > 0)
            {
                foreach (MenuItemPizzaTopping subItem in listTopping)
                {
                    // Only IsSelected is tested here, so kept defaults are listed and priced
                    // alongside the added toppings.
                    if (subItem.IsSelected)
                    {
                        string formattedString = subItem.Name;
                        if (!string.IsNullOrWhiteSpace(subItem.SizeName))
                        {
                            formattedString = formattedString + " " + subItem.SizeName;
                        }
                        if (subItem.CrustAreaId.HasValue)
                        {
                            formattedString = formattedString + " " + helperService.GetCrustArea(subItem.CrustAreaId);
                        }
                        // The price uses the item quantity, so a topping of 1.00 on a line of 2
                        // shows 2.00.
                        string formattedPrice = GetItemPriceFormatted(subItem.UnitPrice * qty, maxPriceLength); ;
                        int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding + formattedPrice.Length);
                        int totalLines = GetTotalLines(spaceAvailable, formattedString.Length);
                        for (int i = 0; i < totalLines; i++)
                        {
                            int startIndex = 0;
                            int length = 0;
                            GetLineIndex(i, formattedString.Length, spaceAvailable, ref startIndex, ref length);

                            string item = string.Empty;
                            item = formattedString.Substring(startIndex, length);

                            if (i > 0)
                            {
                                if (item.Trim() != string.Empty)
                                {
                                    item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item;
                                }
                                else
                                {
                                    item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item.Trim();
                                }
                            }
                            else
                            {
                                int extraPaddingLeft = spaceAvailable - formattedString.Length;
                                if (extraPaddingLeft < 0) extraPaddingLeft = 0;
                                item = GetEmptyString(qtyLeftPadding + qtyTitle.Length + itemLeftPadding + modifierLeftPadding + choiceLeftPadding) + item + GetEmptyString(extraPaddingLeft) + formattedPrice;
                            }

                            if (!string.IsNullOrWhiteSpace(item))
                            {
                                listItemLines.Add(new PrinterContent
                                {
                                    content = item,
                                    commandType = PrintCommandType.CenterBold,
                                    isPrint = true,
                                    isLineFeed = true
                                });
                            }
                        }
                    }
                }
            }
            return listItemLines;
        }

        /// <summary>
        /// Builds the item section of a kitchen ticket: a command-only feed and the " Qty.  Item"
        /// header, then for each item its quantity, wrapped name, modifiers, changed pizza toppings
        /// and notes. A null or empty list gives an empty list, header included.
        /// </summary>
        public List<PrinterContent> GetKitchenItem(List<OrderItem> listItem)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();

            if (listItem != null && listItem.Count > 0)
            {
                listContent.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.Normal,
                    isPrint = false,
                    isLineFeed = true
                });
                // The header has one space before "Qty.", so "Qty." ends at column 5 and "Item"
                // starts at column 7.
                listContent.Add(new PrinterContent
                {
                    content = GetEmptyString(qtyLeftPadding - 1) + qtyTitle + GetEmptyString(itemLeftPadding) + itemTitle,
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });

                foreach (var item in listItem)
                {
                    int quantity = item.Quantity;
                    // A deleted line shows how many were removed: QuantityOldFix - Quantity, so 5
                    // - 3 gives 2. When that is not positive, QuantityOld is used if it is
                    // positive; otherwise Quantity is printed as it is.
                    if (item.modificationType == ModificationType.Deleted)
                    {
                        quantity = item.QuantityOldFix - item.Quantity;
                        if (!(quantity > 0))
                        {
                            quantity = item.QuantityOld;
                        }
                        if (!(quantity > 0))
                        {
                            quantity = item.Quantity;
                        }
                    }
                    // isLineFeed is false so the wrapped name from GetItemFormatted continues the
                    // same printed line after the six-character quantity.
                    listContent.Add(new PrinterContent
                    {
                        content = GetItemQuantityFormatted(quantity),
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = false
                    });
                    // SlipType.New lets deleted lines and voided orders get the VOID marker.
                    listContent.AddRange(GetItemFormatted(item.group, item.Name, item.SizeName, item.modificationType, SlipType.New));
                    if (item.listModifier != null && item.listModifier.Count > 0)
                    {
                        listContent.AddRange(GetModifiersFormatted(item.listModifier.ToList()));
                    }
                    if (item.listPizzaTopping != null && item.listPizzaTopping.Count > 0)
                    {
                        listContent.AddRange(GetPizzaToppingsFormatted(item.listPizzaTopping.ToList()));
                    }
                    if (!string.IsNullOrWhiteSpace(item.Comments))
                    {
                        listContent.AddRange(GetItemCommentsFormatted(item.Comments,item.Seats));
                    }
                }
            }
            return listContent;
        }

        /// <summary>
        /// Resend version of the kitchen items: lines with modificationType VoidOrder are left out,
        /// and quantities are printed as stored. Deleted lines reprint like live ones because
        /// SlipType.ReSend suppresses the VOID marker.
        /// </summary>
        public List<PrinterContent> GetKitchenItemOnResend(List<OrderItem> listItem)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();

            if (listItem != null && listItem.Count > 0)
            {
                listContent.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.Normal,
                    isPrint = false,
                    isLineFeed = true
                });
                listContent.Add(new PrinterContent
                {
                    content = GetEmptyString(qtyLeftPadding - 1) + qtyTitle + GetEmptyString(itemLeftPadding) + itemTitle,
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });

                foreach (var item in listItem)
                {
                    // Only VoidOrder lines are skipped; lines marked Deleted still print.
                    if (item.modificationType != ModificationType.VoidOrder)
                    {
                        int quantity = item.Quantity;
                        listContent.Add(new PrinterContent
                        {
                            content = GetItemQuantityFormatted(quantity),
                            commandType = PrintCommandType.CenterBold,
                            isPrint = true,
                            isLineFeed = false
                        });
                        // The deleted-quantity arithmetic of GetKitchenItem is not applied here,
                        // so Quantity is printed for every line.
                        listContent.AddRange(GetItemFormatted(item.group, item.Name, item.SizeName, item.modificationType, SlipType.ReSend));
                        if (item.listModifier != null && item.listModifier.Count > 0)
                        {
                            listContent.AddRange(GetModifiersFormatted(item.listModifier.ToList()));
                        }
                        if (item.listPizzaTopping != null && item.listPizzaTopping.Count > 0)
                        {
                            listContent.AddRange(GetPizzaToppingsFormatted(item.listPizzaTopping.ToList()));
                        }
                        if (!string.IsNullOrWhiteSpace(item.Comments))
                        {
                            listContent.AddRange(GetItemCommentsFormatted(item.Comments, item.Seats));
                        }
                    }
                }
            }
            return listContent;
        }

        /// <summary>
        /// Builds the item section of a customer receipt: a feed, a Bold command and the
        /// Qty/Item/Price header, then per item its quantity, name with price, priced modifier
        /// choices, priced toppings for customizable pizzas, and an item discount line when one
        /// applies. A null or empty list gives an empty list.
        /// </summary>
        public List<PrinterContent> GetCustomerSlipItem(List<OrderItem> listItem)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();

            if (listItem != null && listItem.Count > 0)
            {
                listContent.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.Normal,
                    isPrint = false,
                    isLineFeed = true
                });

                // 40 - (2 + 4 + 2 + 4 + 5) = 23 spaces between "Item" and "Price", so the header
                // is exactly 40 characters, with "Item" at column 8 and "Price" ending at column
                // 40.
                int spaceAvailable = charPerLine - (qtyLeftPadding + qtyTitle.Length + itemLeftPadding + itemTitle.Length + priceTitle.Length);
                if (spaceAvailable < 0)
                    spaceAvailable = 0;

                // A command-only Bold entry, with nothing printed and no feed, sent before the
                // header line.
                listContent.Add(new PrinterContent
                {
                    content = string.Empty,
                    commandType = PrintCommandType.Bold,
                    isPrint = false,
                    isLineFeed = false
                });

                listContent.Add(new PrinterContent
                {
                    content = $"{GetEmptyString(qtyLeftPadding)}{qtyTitle}{GetEmptyString(itemLeftPadding)}{itemTitle}{GetEmptyString(spaceAvailable)}{priceTitle}",
                    commandType = PrintCommandType.CenterBold,
                    isPrint = true,
                    isLineFeed = true
                });

                // The width is the character count of the largest Price * Quantity as ToString
                // writes it; a width of five or more adds no extra price padding. Max runs only on
                // the non-empty list allowed by the guard.
                int maxPriceLength = listItem.Max(x => x.Price * x.Quantity).ToString().Length;

                foreach (var item in listItem)
                {
                    int quantity = item.Quantity;
                    listContent.Add(new PrinterContent
                    {
                        content = GetItemQuantityFormatted(quantity),
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = false
                    });
                    // The name line shows item.Price as stored, while the modifier and topping
                    // lines multiply their unit prices by the item quantity.
                    listContent.AddRange(GetItemFormatted(item.group, item.Name, item.SizeName, item.Price, maxPriceLength));

                    if (item.listModifier != null && item.listModifier.Count > 0)
                    {
                        listContent.AddRange(GetModifiersFormatted(item.listModifier.ToList(), maxPriceLength, item.Quantity));
                    }

                    // Toppings are listed only for items whose itemType is Pizza and that are
                    // flagged customizable; other items show just the name line and modifiers.
                    if (item.itemType == (int)enumItemType.Pizza && item.isCustomizable && item.listPizzaTopping != null && item.listPizzaTopping.Count > 0)
                    {
                        listContent.AddRange(GetPizzaToppingsFormatted(item.listPizzaTopping.ToList(), maxPriceLength, item.Quantity));
                    }

                    // A discount line is added only when a discount with a positive Id and a
                    // non-blank SyncId is attached to the item.
                    if (item.discount != null && item.discount.Id > 0 && !string.IsNullOrWhiteSpace(item.discount.SyncId))
                    {
                        string rate = string.Empty;
                        // RateTypeId 1 shows the rate as a percentage, "@" plus the rate plus "%";
                        // any other rate type shows "$" plus the rate.
                        if (item.discount.RateTypeId == 1)
                        {
                            rate = $"@{item.discount.Rate}%";
                        }
                        else
                        {
                            rate = $"${item.discount.Rate}";
                        }

                        // The amount is rounded to two decimals by helperService before its text
                        // is built, and the minus sign is added inside GetOrderItemDiscount.
                        listContent.AddRange(GetOrderItemDiscount(helperService.RoundOffTwoDecimal(item.discount.Amount).ToString(), rate));
                    }
                }
            }
            return listContent;
        }

        public List<PrinterContent> GetOrderItemDiscount(string discount, string discountTitle)
        {
            // The minus is added here, so callers pass the amount without a sign.
            discount = "-" + discount;
            List<PrinterContent> listContent = new List<PrinterContent>();
            string disStr = GetEmptyString(itemLeftPadding) + "Dis. " + discountTitle;
            // If the parts come to more than 40 characters the padding is empty and the line runs
            // past 40 instead of wrapping.
            string empty = GetEmptyString(charPerLine - (qtyLeftPadding + qtyTitle.Length + disStr.Length + discount.Length));
            string itemDiscountFormatted = GetEmptyString(qtyLeftPadding + qtyTitle.Length) + disStr + empty + discount;
            listContent.Add(new PrinterContent
            {
                content = itemDiscountFormatted,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            return listContent;
        }

        /// <summary>
        /// A command-only feed, then "Sub Total" at column 7 with the amount flush right. Example:
        /// "25.00" gives 40 - (6 + 9 + 5) = 20 spaces. The amount string is printed as given, so
        /// its rounding and format are up to the caller.
        /// </summary>
        public List<PrinterContent> GetOrderSubTotal(string subTotal)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();
            listContent.Add(new PrinterContent
            {
                content = string.Empty,
                commandType = PrintCommandType.Normal,
                isPrint = false,
                isLineFeed = true
            });

            string disStr = "Sub Total";
            // The six-space lead matches the quantity column, so every total label starts at the
            // same column as the discount lines.
            string empty = GetEmptyString(charPerLine - (qtyLeftPadding + qtyTitle.Length + disStr.Length + subTotal.Length));
            string orderSubTotalFormatted = GetEmptyString(qtyLeftPadding + qtyTitle.Length) + disStr + empty + subTotal;

            listContent.Add(new PrinterContent
            {
                content = orderSubTotalFormatted,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            return listContent;
        }

        /// <summary>
        /// Builds the order discount line. Unlike GetOrderItemDiscount, it adds no minus sign, and
        /// the label is "Discount " plus the title. The command-only feed follows the line instead
        /// of coming before it.
        /// </summary>
        public List<PrinterContent> GetOrderDiscount(string discount, string discountTitle)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();
            // The title is joined as it is, so a blank title leaves "Discount " with a trailing
            // space in the width sum.
            string disStr = "Discount " + discountTitle;
            string empty = GetEmptyString(charPerLine - (qtyLeftPadding + qtyTitle.Length + disStr.Length + discount.Length));
            string orderDiscountFormatted = GetEmptyString(qtyLeftPadding + qtyTitle.Length) + disStr + empty + discount;

            listContent.Add(new PrinterContent
            {
                content = orderDiscountFormatted,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            listContent.Add(new PrinterContent
            {
                content = string.Empty,
                commandType = PrintCommandType.Normal,
                isPrint = false,
                isLineFeed = true
            });
            return listContent;
        }

        /// <summary>
        /// The total line sits between DoubleHeight and CancelDoubleHeightWidth commands so only it
        /// is enlarged. Its spacing is still worked out for 40 characters: "27.50" gives 40 - (6 +
        /// 5 + 5) = 24 spaces.
        /// </summary>
        public List<PrinterContent> GetOrderTotal(string total)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();
            listContent.Add(new PrinterContent
            {
                content = string.Empty,
                commandType = PrintCommandType.Normal,
                isPrint = false,
                isLineFeed = true
            });

            // The double-height command comes after the plain feed, so the blank line before the
            // total prints at normal size.
            listContent.Add(new PrinterContent
            {
                content = string.Empty,
                commandType = PrintCommandType.DoubleHeight,
                isPrint = false,
                isLineFeed = false
            });


            string disStr = "Total";
            string empty = GetEmptyString(charPerLine - (qtyLeftPadding + qtyTitle.Length + disStr.Length + total.Length));
            string orderTotalFormatted = GetEmptyString(qtyLeftPadding + qtyTitle.Length) + disStr + empty + total;

            listContent.Add(new PrinterContent
            {
                content = orderTotalFormatted,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });

            listContent.Add(new PrinterContent
            {
                content = string.Empty,
                commandType = PrintCommandType.CancelDoubleHeightWidth,
                isPrint = false,
                isLineFeed = false
            });
            return listContent;
        }

        /// <summary>
        /// One line per tax, with the amount rounded by helperService and printed flush right. A
        /// null or empty list gives no lines.
        /// </summary>
        public List<PrinterContent> GetOrderTaxes(List<OrderTax> listTax)
        {
            List<PrinterContent> listContent = new List<PrinterContent>();

            if (listTax != null && listTax.Count > 0)
            {
                foreach (var tax in listTax)
                {
                    // The label is the name, " @", the rate and the symbol joined, e.g. name
                    // "VAT", rate 5 and symbol "%" give "VAT @5%".
                    string disStr = $"{tax.Name} @{tax.Rate}{tax.Symbol}";
                    string total = helperService.RoundOffTwoDecimal(tax.Amount).ToString();
                    string empty = GetEmptyString(charPerLine - (qtyLeftPadding + qtyTitle.Length + disStr.Length + total.Length));
                    string orderTaxesFormatted = GetEmptyString(qtyLeftPadding + qtyTitle.Length) + disStr + empty + total;

                    listContent.Add(new PrinterContent
                    {
                        content = orderTaxesFormatted,
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = true
                    });
                }
            }
            return listContent;
        }

        /// <summary>
        /// Selects the order items routed to one printer. A null or empty item list or mapping list
        /// gives an empty result.
        /// </summary>
        public List<OrderItem> GetPrinterItem(printer Printer, List<ItemPrinter> listItemPrinter, List<OrderItem> listItem)
        {
            List<OrderItem> listReturnItem = new List<OrderItem>();

            if (listItem != null && listItem.Count > 0 && listItemPrinter != null && listItemPrinter.Count > 0)
            {
                // The item ids come from mappings whose iPAddress and printerName both equal the
                // printer's ip and name, compared as exact, case-sensitive strings.
                List<int> itemIds = listItemPrinter.Where(x => x.iPAddress == Printer.ip && x.printerName == Printer.name).Select(x => x.itemId).ToList();

                // An order item is kept when its Id is among those item ids; its order in the list
                // is kept.
                listReturnItem = listItem.Where(x => itemIds.Any(y => y == x.Id)).ToList();
            }
            return listReturnItem;
        }

        /// <summary>
        /// The complement of the printer routing: the items whose Id has no mapping at all, or
        /// every item when the mapping list is null.
        /// </summary>
        public List<OrderItem> GetDefaultPrinterItem(List<ItemPrinter> listItemPrinter, List<OrderItem> listItem)
        {
            List<OrderItem> listReturnItem = new List<OrderItem>();

            if (listItem != null && listItem.Count > 0)
            {
                // Any mapping for the item, to whichever printer, excludes it here, so an item
                // appears either under its mapped printers or here, never both.
                listReturnItem = listItem.Where(x => listItemPrinter == null || !listItemPrinter.Any(y => y.itemId == x.Id)).ToList();
            }
            return listReturnItem;
        }

        /// <summary>
        /// Lists the distinct printers in the mappings as (name, ip) pairs, in the order they are
        /// first seen.
        /// </summary>
        public List<printer> GetItemUniquePrinter(List<ItemPrinter> listItem)
        {
            var listTemp = listItem.Select(x => new printer { name = x.printerName, ip = x.iPAddress }).ToList();
            List<printer> listReturn = new List<printer>();

            foreach (printer Printer in listTemp)
            {
                // Both fields must match for a duplicate, so the same ip under two names gives two
                // printers.
                if (!(listReturn.Any(x => x.ip == Printer.ip && x.name == Printer.name)))
                {
                    listReturn.Add(Printer);
                }
            }

            return listReturn;
        }

        /// <summary>
        /// Counts this staff member's orders still waiting to print: active, status below Paid, not
        /// printed, not print-cancelled and printable.
        /// </summary>
        public async Task<int> GetOrderNotPrintCount(string staffAccessId)
        {
            // StaffAccessId is compared through ToString, so staffAccessId must equal that text
            // form exactly.
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.StaffAccessId.ToString() == staffAccessId
                                                                        && x.IsActive == true
                                                                        && x.OrderStatus < (int)enumOrderStatus.Paid
                                                                        && x.IsPrinted == false
                                                                        && x.IsPrintCancelled == false
                                                                        && x.IsPrintable == true);
            return await unitOfWork.orderRepository.Count(spec);
        }

        /// <summary>
        /// The same count as the staff overload, with the same five conditions, over every staff
        /// member's orders.
        /// </summary>
        public async Task<int> GetOrderNotPrintCount()
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.IsActive == true
                                                                        && x.OrderStatus < (int)enumOrderStatus.Paid
                                                                        && x.IsPrinted == false
                                                                        && x.IsPrintCancelled == false
                                                                        && x.IsPrintable == true);
            return await unitOfWork.orderRepository.Count(spec);
        }

        /// <summary>
        /// Lists one staff member's unpaid orders and formats them for display.
        /// </summary>
        public async Task<List<OrderDetails>> GetMyOrders(string staffAccessId)
        {
            // The parameters are positional, in the order staff id, the Paid status value and
            // false, and must line up with the placeholders of the GetUnPaidOrdersByStaffAccessId
            // SQL text.
            var listOrder = await localDbService.database.QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.GetUnPaidOrdersByStaffAccessId), new object[] { staffAccessId, (int)enumOrderStatus.Paid, false });
            return FormatOrderDetails(listOrder);
        }

        /// <summary>
        /// Lists the unpaid orders of every staff member; the parameters are the Paid status value
        /// and false, in that order.
        /// </summary>
        public async Task<List<OrderDetails>> GetAllOrders()
        {
            var listOrder = await localDbService.database.QueryAsync<OrderDetails>(sqlQueryService.GetQuery(SqlQueryType.GetUnPaidOrders), new object[] { (int)enumOrderStatus.Paid, false });
            return FormatOrderDetails(listOrder);
        }

        /// <summary>
        /// Changes the rows in place for display: OrderNo gets a "#" prefix, the order type and
        /// status codes get their names from helperService, the date is formatted and Show is set
        /// to true. A null list is returned as null.
        /// </summary>
        private List<OrderDetails> FormatOrderDetails(List<OrderDetails> listOrder)
        {
            if (listOrder != null && listOrder.Count > 0)
            {
                listOrder.ForEach(x =>
                {
                    // Because the rows are changed in place, running this twice on the same list
                    // would add a second "#".
                    x.OrderNo = "#" + x.OrderNo;
                    x.OrderName = helperService.GetOrderTypeName(helperService.GetOrderType(x.OrderType));
                    x.Status = helperService.GetOrderStatusName(helperService.GetOrderStatus(x.OrderStatus));
                    x.FormattedOrderDate = helperService.FormattOrderDate(x.OrderDate);
                    x.Show = true;
                });
            }
            return listOrder;
        }

        /// <summary>
        /// Marks one order as printed. An unknown id does nothing; otherwise the flag is set, the
        /// entity goes to Update and Complete is awaited to save it.
        /// </summary>
        public async Task UpdatePrintStatus(int orderId)
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.Id == orderId);
            Order order = await unitOfWork.orderRepository.FirstOrDefault(spec);
            if (order != null)
            {
                order.IsPrinted = true;
                unitOfWork.orderRepository.Update(order);
                // Complete is awaited only when an order was found, so a missing id makes no save
                // call.
                await unitOfWork.Complete();
            }
        }

        /// <summary>
        /// Sets IsPrintable on one order, which adds it back to the GetOrderNotPrintCount counts
        /// while it is also active, unpaid, not printed and not cancelled. An unknown id does
        /// nothing.
        /// </summary>
        public async Task UpdatePrintable(int orderId)
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.Id == orderId);
            Order order = await unitOfWork.orderRepository.FirstOrDefault(spec);
            if (order != null)
            {
                order.IsPrintable = true;
                unitOfWork.orderRepository.Update(order);
                await unitOfWork.Complete();
            }
        }
       
        /// <summary>
        /// Sets IsPrintable on the order's items whose itemId appears in the comma-separated
        /// listItem; "12,15" matches itemId 12 and 15 of that order. A null or empty listItem
        /// leaves the id list empty, so nothing matches and nothing is saved.
        /// </summary>
        public async Task UpdateItemsPrintable(int orderId, string listItem)
        {
            List<string> listItemIds = new List<string>();
            string[] arrItemIds;
            if (!string.IsNullOrEmpty(listItem))
            {
                // A string without a comma becomes a one-element array holding the whole string.
                if (listItem.IndexOf(',') > -1)
                {
                    arrItemIds = listItem.Split(',');
                }
                else
                { 
                    arrItemIds = new string[1];
                    arrItemIds[0] = listItem;
                }
                if (listItem != null)
                {
                    foreach (string ID in arrItemIds)
                    {
                        listItemIds.Add(ID);
                    }
                }
            }
            // Ids are compared as strings against itemId.ToString(), so spaces around commas or
            // leading zeros prevent a match. Every row of that order with a matching itemId is
            // updated.
            ISpecification<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem> spec = new BaseSpecifcation<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem>(x => x.OrderId == orderId
                                                                        && listItemIds.Any(y => y == x.itemId.ToString()));
            List<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem> listOrderItem = await unitOfWork.orderItemRepository.Find(spec);
            if (listOrderItem != null && listOrderItem.Count > 0)
            {
                foreach (ZALVALIN.Domain.Common.Entities.Desktop.OrderItem item in listOrderItem)
                {
                    item.IsPrintable = true;
                    unitOfWork.orderItemRepository.Update(item);
                }
                // Complete runs once after all matched rows are updated, and only when at least
                // one row matched.
                await unitOfWork.Complete();
            }
        }

        /// <summary>
        /// Same parsing and matching as UpdateItemsPrintable, but sets IsPrinted on the matched
        /// order-item rows.
        /// </summary>
        public async Task UpdateItemsPrinted(int orderId, string listItem)
        {
            List<string> listItemIds = new List<string>();
            string[] arrItemIds;
            if (!string.IsNullOrEmpty(listItem))
            {
                if (listItem.IndexOf(',') > -1)
                {
                    arrItemIds = listItem.Split(',');
                }
                else
                {
                    arrItemIds = new string[1];
                    arrItemIds[0] = listItem;
                }
                if (listItem != null)
                {
                    foreach (string ID in arrItemIds)
                    {
                        listItemIds.Add(ID);
                    }
                }
            }
            ISpecification<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem> spec = new BaseSpecifcation<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem>(x => x.OrderId == orderId
                                                                        && listItemIds.Any(y => y == x.itemId.ToString()));
            List<ZALVALIN.Domain.Common.Entities.Desktop.OrderItem> listOrderItem = await unitOfWork.orderItemRepository.Find(spec);
            if (listOrderItem != null && listOrderItem.Count > 0)
            {
                foreach (ZALVALIN.Domain.Common.Entities.Desktop.OrderItem item in listOrderItem)
                {
                    item.IsPrinted = true;
                    unitOfWork.orderItemRepository.Update(item);
                }
                await unitOfWork.Complete();
            }
        }

        /// <summary>
        /// Clears IsPrintable on one order, which removes it from the GetOrderNotPrintCount counts.
        /// An unknown id does nothing.
        /// </summary>
        public async Task UpdateNotPrintable(int orderId)
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => x.Id == orderId);
            Order order = await unitOfWork.orderRepository.FirstOrDefault(spec);
            if (order != null)
            {
                order.IsPrintable = false;
                unitOfWork.orderRepository.Update(order);
                await unitOfWork.Complete();
            }
        }

        /// <summary>
        /// Flags every order whose Id is in the array as print-cancelled, which removes it from the
        /// GetOrderNotPrintCount counts; one Complete saves them all. Unknown ids are ignored, and
        /// an empty array matches nothing, so nothing is saved.
        /// </summary>
        public async Task CancelPrint(int[] orderId)
        {
            ISpecification<Order> spec = new BaseSpecifcation<Order>(x => orderId.Contains(x.Id));
            List<Order> listOrder = await unitOfWork.orderRepository.Find(spec);
            if (listOrder != null && listOrder.Count > 0)
            {
                foreach (Order order in listOrder)
                {
                    order.IsPrintCancelled = true;
                    unitOfWork.orderRepository.Update(order);
                }
                await unitOfWork.Complete();
            }
        }

        //SHIFT END SLIP
        private List<PrinterContent> GetShiftEndSlipHeader(Store store)
        {
            // With no store, the empty list is kept and the report starts with its title.
            List<PrinterContent> contentList = new List<PrinterContent>();

            if (store != null)
            {
                contentList = GetSlipHeader(store.name, store.Address, store.State, store.City, store.PostalCode, store.Phone);
            }

            return contentList;
        }

        /// <summary>
        /// Builds the cashier closing report: store header, title in double height, cashier and
        /// till starter, print time, start amount, one line per payment-mode sale and per
        /// round-off, an "Expected Money" section, then footer and paper cut. Every amount goes
        /// through GetLineFormatted with maxPriceLength 12, which gives it exactly five leading
        /// spaces.
        /// </summary>
        public async Task<List<PrinterContent>> GetCashierShiftEndSlip(CashierShiftEndSlip slip)
        {
            // The activated store supplies both the header and the footer's website address.
            Store store = await storeService.GetActivatedStore();

            List<PrinterContent> listCommand = GetShiftEndSlipHeader(store);

            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "CASHIER CLOSING REPORT",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Cashier:" + GetEmptyString(1) + slip.staffName,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "Till Started By:" + GetEmptyString(1) + slip.cashDrawerStartedBy,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            // The report is stamped with the time it is built, not with a time taken from the
            // slip.
            listCommand.Add(GetCurrentDateCenterCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetLineFormatted("START AMOUNT", slip.startAmount, 12));
            listCommand.Add(GetEmptyLineCommandContent());

            // A null or empty list just leaves out its lines; the headings around it are still
            // printed.
            if (slip.listSale != null && slip.listSale.Count > 0)
            {
                foreach (var sale in slip.listSale)
                {
                    listCommand.AddRange(GetLineFormatted(sale.PaymentModeName, sale.Amount, 12));
                }
            }
            if (slip.listRoundOff != null && slip.listRoundOff.Count > 0)
            {
                foreach (var roundOff in slip.listRoundOff)
                {
                    listCommand.AddRange(GetLineFormatted(roundOff.Name, roundOff.Amount, 12));
                }
            }
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "Expected Money",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            if (slip.listExpectedMoney != null && slip.listExpectedMoney.Count > 0)
            {
                foreach (var money in slip.listExpectedMoney)
                {
                    listCommand.AddRange(GetLineFormatted(money.PaymentModeName, money.Amount, 12));
                }
            }

            listCommand.Add(GetEmptyLineCommandContent());
            // The footer closes with the fixed "*** END OF CLOSING REPORT ***" note instead of a
            // thanks note, and the paper cut follows it.
            listCommand.AddRange(GetSlipFooter(store.WebsiteAddress, "*** END OF CLOSING REPORT ***"));
            listCommand.AddRange(AutoCutPaper());

            return listCommand;
        }

        /// <summary>
        /// Closing report that also shows the other cashiers' sales, round-offs and expected money
        /// under "OTHER CASHIER" labels. After these come cash in hand, the short/over amount and a
        /// wrapped reason line. It has no till-starter line.
        /// </summary>
        public async Task<List<PrinterContent>> GetCashierShiftEndStoreCloseSlip(CashierShiftEndStoreCloseSlip slip)
        {
            Store store = await storeService.GetActivatedStore();

            List<PrinterContent> listCommand = GetShiftEndSlipHeader(store);

            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "CASHIER CLOSING REPORT",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            // This cashier line has one more leading space than in GetCashierShiftEndSlip.
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + GetEmptyString(1) + "Cashier:" + GetEmptyString(1) + slip.staffName,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCurrentDateCenterCommandContent());

            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetLineFormatted("START AMOUNT", slip.startAmount, 12));
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "Actual Sale",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            if (slip.listSale != null && slip.listSale.Count > 0)
            {
                foreach (var sale in slip.listSale)
                {
                    listCommand.AddRange(GetLineFormatted(sale.PaymentModeName, sale.Amount, 12));
                }
            }
            if (slip.listRoundOff != null && slip.listRoundOff.Count > 0)
            {
                foreach (var roundOff in slip.listRoundOff)
                {
                    listCommand.AddRange(GetLineFormatted(roundOff.Name, roundOff.Amount, 12));
                }
            }
            listCommand.Add(GetEmptyLineCommandContent());
            // The "OTHER CASHIER" label is printed even when the other cashiers' lists are empty.
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "OTHER CASHIER",
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            if (slip.listOtherSale != null && slip.listOtherSale.Count > 0)
            {
                foreach (var sale in slip.listOtherSale)
                {
                    listCommand.AddRange(GetLineFormatted(sale.PaymentModeName, sale.Amount, 12));
                }
            }
            if (slip.listOtherRoundOff != null && slip.listOtherRoundOff.Count > 0)
            {
                foreach (var roundOff in slip.listOtherRoundOff)
                {
                    listCommand.AddRange(GetLineFormatted(roundOff.Name, roundOff.Amount, 12));
                }
            }
            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "Expected Money",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            if (slip.listExpectedMoney != null && slip.listExpectedMoney.Count > 0)
            {
                foreach (var money in slip.listExpectedMoney)
                {
                    listCommand.AddRange(GetLineFormatted(money.PaymentModeName, money.Amount, 12));
                }
            }
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + "OTHER CASHIER",
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            if (slip.listOtherExpectedMoney != null && slip.listOtherExpectedMoney.Count > 0)
            {
                foreach (var money in slip.listOtherExpectedMoney)
                {
                    listCommand.AddRange(GetLineFormatted(money.PaymentModeName, money.Amount, 12));
                }
            }
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetLineFormatted("Cash In Hand", slip.cashInHand, 12));
            // The label comes from the slip object. An empty label gives zero lines from
            // GetTotalLines, so its amount is not printed either.
            listCommand.AddRange(GetLineFormatted(slip.cashShortOverAmountLabel, slip.cashShortOverAmount, 12));
            // The reason line goes through the text-only GetLineFormatted, so a long reason wraps
            // at 38 characters after a 2-space indent instead of sharing a line with an amount.
            listCommand.AddRange(GetLineFormatted(slip.cashShortOverLabel + ":" + GetEmptyString(1) + slip.cashShortOverReason));
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetSlipFooter(store.WebsiteAddress, "*** END OF CLOSING REPORT ***"));
            listCommand.AddRange(AutoCutPaper());
            return listCommand;
        }

        /// <summary>
        /// Staff bank version of the closing report: header and title, staff name, print time,
        /// start amount with a "PROVIDED BY:" line, actual sales and round-offs, expected money,
        /// then cash in hand and the short/over lines, footer and cut.
        /// </summary>
        public async Task<List<PrinterContent>> GetStaffShiftEndSlip(StaffBankShiftEndSlip slip)
        {
            Store store = await storeService.GetActivatedStore();

            List<PrinterContent> listCommand = GetShiftEndSlipHeader(store);

            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "STAFF BANK CLOSING REPORT",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = GetEmptyString(slipMargin) + GetEmptyString(1) + "Staff Bank:" + GetEmptyString(1) + slip.staffName,
                commandType = PrintCommandType.CenterBold,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCurrentDateCenterCommandContent());

            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetLineFormatted("START AMOUNT", slip.startAmount, 12));
            // A blank providedBy still leaves "PROVIDED BY: ", which is not blank, so this line
            // always prints.
            listCommand.AddRange(GetLineFormatted("PROVIDED BY:" + GetEmptyString(1) + slip.providedBy));
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "Actual Sale",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            if (slip.listSale != null && slip.listSale.Count > 0)
            {
                foreach (var sale in slip.listSale)
                {
                    listCommand.AddRange(GetLineFormatted(sale.PaymentModeName, sale.Amount, 12));
                }
            }
            if (slip.listRoundOff != null && slip.listRoundOff.Count > 0)
            {
                foreach (var roundOff in slip.listRoundOff)
                {
                    listCommand.AddRange(GetLineFormatted(roundOff.Name, roundOff.Amount, 12));
                }
            }
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.Add(GetDoubleHeightCommandContent());
            listCommand.Add(new PrinterContent
            {
                content = "Expected Money",
                commandType = PrintCommandType.Normal,
                isPrint = true,
                isLineFeed = true
            });
            listCommand.Add(GetCancelDoubleHeightCommandContent());
            listCommand.Add(GetEmptyLineCommandContent());
            if (slip.listExpectedMoney != null && slip.listExpectedMoney.Count > 0)
            {
                foreach (var money in slip.listExpectedMoney)
                {
                    listCommand.AddRange(GetLineFormatted(money.PaymentModeName, money.Amount, 12));
                }
            }
            listCommand.AddRange(GetLineFormatted("Cash In Hand", slip.cashInHand, 12));
            listCommand.AddRange(GetLineFormatted(slip.cashShortOverAmountLabel, slip.cashShortOverAmount, 12));
            listCommand.AddRange(GetLineFormatted(slip.cashShortOverLabel + ":" + GetEmptyString(1) + slip.cashShortOverReason));
            listCommand.Add(GetEmptyLineCommandContent());
            listCommand.AddRange(GetSlipFooter(store.WebsiteAddress, "*** END OF CLOSING REPORT ***"));
            listCommand.AddRange(AutoCutPaper());
            return listCommand;
        }

        /// <summary>
        /// Wraps plain text into 38-character chunks, each after a 2-space indent, so every line is
        /// at most 40 characters. Example: 50 characters give a 38-character line and a
        /// 12-character line. Blank text gives an empty list.
        /// </summary>
        private List<PrinterContent> GetLineFormatted(string lineText)
        {
            List<PrinterContent> contentList = new List<PrinterContent>();

            if (!string.IsNullOrWhiteSpace(lineText))
            {
                int titleLength = lineText.Length;
                // The room is the line minus the 2-space indent; there is no price on these lines.
                int spaceAvailable = charPerLine - qtyLeftPadding;
                int totalLines = GetTotalLines(spaceAvailable, titleLength);
                for (int i = 0; i < totalLines; i++)
                {
                    string finalLine = string.Empty;
                    int startIndex = 0;
                    int length = 0;
                    GetLineIndex(i, titleLength, spaceAvailable, ref startIndex, ref length);

                    finalLine = GetEmptyString(qtyLeftPadding) + lineText.Substring(startIndex, length);
                    if (!string.IsNullOrWhiteSpace(finalLine))
                    {
                        contentList.Add(new PrinterContent
                        {
                            content = finalLine,
                            commandType = PrintCommandType.CenterBold,
                            isPrint = true,
                            isLineFeed = true
                        });
                    }
                }
            }
            return contentList;
        }

        /// <summary>
        /// Puts a label on the left and an amount flush right on one 40-character line, and wraps a
        /// long label onto more lines without the amount. Example: "START AMOUNT" (12) and 150 give
        /// the price "     150.00" (11), leaving 40 - (2 + 11) = 27 for the label, so 15 spaces
        /// follow it.
        /// </summary>
        private List<PrinterContent> GetLineFormatted(string lineText, decimal price, int maxPriceLength = 12)
        {
            string formattedPrice = GetItemPriceFormatted(price, maxPriceLength);
            int titleLength = lineText.Length;
            // The room depends on this line's own price, so the amount always ends at column 40
            // whatever its width.
            int spaceAvailable = charPerLine - (qtyLeftPadding + formattedPrice.Length);
            int totalLines = GetTotalLines(spaceAvailable, titleLength);

            List<PrinterContent> contentList = new List<PrinterContent>();
            for (int i = 0; i < totalLines; i++)
            {
                int startIndex = 0;
                int length = 0;
                GetLineIndex(i, titleLength, spaceAvailable, ref startIndex, ref length);

                string item = lineText.Substring(startIndex, length);

                if (i > 0)
                {
                    if (item.Trim() != string.Empty)
                    {
                        item = GetEmptyString(qtyLeftPadding) + item;
                    }
                    else
                    {
                        item = GetEmptyString(qtyLeftPadding) + item.Trim();
                    }
                }
                else
                {
                    // The padding is clamped at zero because a label longer than the room wraps
                    // and its first chunk fills the room exactly; later chunks get only the
                    // 2-space indent.
                    int extraPaddingLeft = spaceAvailable - titleLength;
                    if (extraPaddingLeft < 0) extraPaddingLeft = 0;
                    item = GetEmptyString(qtyLeftPadding) + item + GetEmptyString(extraPaddingLeft) + formattedPrice;
                }

                if (!string.IsNullOrWhiteSpace(item))
                {
                    contentList.Add(new PrinterContent
                    {
                        content = item,
                        commandType = PrintCommandType.CenterBold,
                        isPrint = true,
                        isLineFeed = true
                    });
                }
            }
            return contentList;
        }
    }
}
