/*
 * Sign-up payload with a store name, owner names, contact details, a password entered twice and a
 * terms-acceptance flag.
 */
using System;

namespace ZALVALIN.Domain.Web.Models
{
    public class RegistartionRequest
    {
        public String storeName { get; set; }
        public String firstName { get; set; }
        public String lastName { get; set; }
        public String email { get; set; }
        public String phone { get; set; }
        public String password { get; set; }
        public String confirmPassword { get; set; }
        public bool isAcceptedTNC { get; set; }
    }
}
