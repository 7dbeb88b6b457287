/*
 * Login request with a required user name and password and a remember flag.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Models
{
    public class AuthenticateRequest
    {
        [Required]
        public string UserName { get; set; }

        [Required]
        public string Password { get; set; }

        public bool RememberPassword { get; set; }

        /// <summary>
        /// Excluded from System.Text.Json and data contract serialization, so code must set it
        /// directly.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public string ReturnUrl { get; set; }
    }
}
