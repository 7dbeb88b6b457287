/*
 * Login response: the user's first name, last name, user name, role, identity and photo, plus the
 * issued token and its expiry time.
 */
using System;

namespace ZALVALIN.Domain.Common.ViewModels
{
    public class BaseAuthenticateResponseViewModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string UserName { get; set; }
        public string Token { get; set; }
        public DateTime TokenExpiresOn { get; set; }
        public string Role { get; set; }
        public string Identity { get; set; }
        public string Photo { get; set; }

    }
}
