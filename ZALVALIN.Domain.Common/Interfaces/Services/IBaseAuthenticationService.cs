/*
 * Authentication and account contract. It reads the user, store and store module ids from the HTTP
 * context and writes the latter two. It also covers sign-in, verification, password reset and
 * change, OTP-based email and phone change, and profile read and update. Callers load the User
 * (and, for sign-in, its roles) and pass it in with the settings, the encryption key and the mail,
 * template or OTP services, so collaborators arrive per call.
 */
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Models;
using System;
using System.Threading.Tasks;


namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IBaseAuthenticationService
    {
        /// <summary>
        /// The user id comes back as a plain int, while the store and store module ids are nullable
        /// and can be absent.
        /// </summary>
        int GetUserIdFromHttpContext();
        int? GetStoreIdFromHttpContext();
        void SetStoreIdInHttpContext(int storeId);
        int? GetStoreModuleIdFromHttpContext();
        void SetStoreModuleIdInHttpContext(int storeId);
        Task<RequestResponse> Authenticate(AuthenticateRequest model, AuthenticationRequestSettings settings, User user, System.Collections.Generic.List<Role> userRole, string passwordEncryptionKey);
        Task<RequestResponse> Verify(string email, User dbUser);
        Task<RequestResponse> ForgotPassword(string email, User dbUser, IMailService emailService, ITemplateService templateService, string passwordEncryptionKey, string clientRestPasswordUrl);
        Task<RequestResponse> ResetPassword(ChangePassword model, User dbUser, string passwordEncryptionKey);
        string GetClaim(string token, string claimType);
        Task<RequestResponse> ChangePassword(ChangePassword model, User dbUser, string passwordEncryptionKey);
        RequestResponse CheckResetPasswordLinkExpires(string EncryptedEmail, User dbUser);
        /// <summary>
        /// The email variant also receives the user already found under the new email address. Both
        /// OTP senders choose their template through a resolver keyed by TemplateType.
        /// </summary>
        Task<RequestResponse> SendUpdateEmailOTP(ChangeContactDetails model, User dbUser, User dbUserByEmail, IOTPGenerator otpGenerator,IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver);
        Task<RequestResponse> SendUpdatePhoneOTP(ChangeContactDetails model, User dbUser, IOTPGenerator otpGenerator,IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver);
        Task<RequestResponse> UpdateEmail(ChangeContactDetails Model, User dbUser);
        Task<RequestResponse> UpdatePhone(ChangeContactDetails Model, User dbUser);
        UserProfile GetUserProfile(User dbUser);
        Task<RequestResponse> UpdateUserProfile(UserProfile model, User dbUser);
        Task<RequestResponse> UpdateProfilePic(string path, User  dbUser);
    }
}
