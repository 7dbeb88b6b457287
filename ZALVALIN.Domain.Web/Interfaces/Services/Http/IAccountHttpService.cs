/*
 * Declares the asynchronous account calls. Each one returns a Task. Most of them resolve to a
 * plain RequestResponse. Login wraps a BaseAuthenticateResponseViewModel. GetUserProfile returns a
 * bare UserProfile with no RequestResponse around it, so a caller gets no status wrapper for that
 * result. Calls that only need an address take a plain string. Password and contact-detail changes
 * take model objects.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Web.Models;

namespace ZALVALIN.Domain.Web.Interfaces.Services.Http;

public interface IAccountHttpService
{
    Task<RequestResponse> Register(RegistartionRequest model);
    Task<RequestResponse<BaseAuthenticateResponseViewModel>> Login(AuthenticateRequest model);
    Task<RequestResponse> Verify(string email);
    Task<RequestResponse> FogotPassword(string email);
    Task<RequestResponse> ResetPassword(ChangePassword model);
    Task<RequestResponse> CheckRestPasswordLinkExpires(string EncryptedEmail);
    /// <summary>
    /// The email pair and the phone pair all take the same ChangeContactDetails type.
    /// </summary>
    Task<RequestResponse> SendOTPToUpdateEmail(ChangeContactDetails contactDetails);
    Task<RequestResponse> UpdateEmail(ChangeContactDetails contactDetails);
    Task<RequestResponse> SendOTPToUpdatePhone(ChangeContactDetails contactDetails);
    Task<RequestResponse> UpdatePhone(ChangeContactDetails contactDetails);
    Task<RequestResponse> ChangePassword(ChangePassword changePassword);
    Task<UserProfile> GetUserProfile();
    Task<RequestResponse> UpdateUserProfile(UserProfile userProfile);
    Task<RequestResponse> FirstStoreSetup();
}
