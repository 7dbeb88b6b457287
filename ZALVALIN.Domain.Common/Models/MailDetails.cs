/*
 * Data for one email: recipient, sender, subject, body, link, user name, OTP and attachment
 * strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Models
{
    public class MailDetails
    {
        public string To { get; set; }
        public string from { get; set; }
        public string link { get; set; }
        public string userName { get; set; }

        public string subject { get; set; }
        public string OTP { get; set; }

        public string body { get; set; }

        /// <summary>
        /// Null unless set, so senders must allow for no attachment list.
        /// </summary>
        public List<string> listAttachment { get; set; }
    }
}
