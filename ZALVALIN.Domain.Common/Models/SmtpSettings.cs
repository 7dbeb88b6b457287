/*
 * SMTP server host, port and credentials.
 */
namespace ZALVALIN.Domain.Common.Models
{
    public class SmtpSettings
    {
        public string smtp { get; set; }
        public int port { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        /// <summary>
        /// SSL stays on unless the configuration sets this to false.
        /// </summary>
        public bool enableSsl { get; set; } = true;
    }
}
