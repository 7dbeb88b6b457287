/*
 * Handles sign-in, email verification, password reset, contact-detail changes and profile edits on
 * User entities that callers load beforehand and pass in. Each method changes the given entity and
 * saves it through Complete on the Cloud unit of work obtained in the constructor. Passwords are
 * stored and compared as helperService.Encrypt output under a key the caller supplies. A
 * successful sign-in issues an HMAC-SHA256 JWT whose claim types and values are themselves
 * encrypted. Per-request identity values are read from and written to HttpContext.Items.
 */
using AutoMapper;

using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Domain.Web.Interfaces.Services;

using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.Tokens;

using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Common
{
    public class BaseAuthenticationService: BaseService, IBaseAuthenticationService
    {
        private readonly IHttpContextAccessor context = null;

        public BaseAuthenticationService(IHelperService helperService, Func<ModuleType, IUnitOfWork> unitOfWorksResolver, IMapper mapper,IHttpContextAccessor context
            ) : base(mapper, helperService)
        {
            // BaseService leaves unitOfWork unassigned, so every Complete call in this class
            // depends on this line.
            unitOfWork = unitOfWorksResolver(ModuleType.Cloud);
            this.context = context;
        }

        public int GetUserIdFromHttpContext()
        {
            // When the UserIdentity item is absent, the method returns 0 instead of throwing, so 0
            // stands for no identity.
            UserIdentity? currentUser = (UserIdentity?)context.HttpContext.Items["UserIdentity"];         
            if (currentUser != null)
            {
                return currentUser.UserId;
            }
            else return 0;
        }

        /// <summary>
        /// Same lookup as GetUserIdFromHttpContext, but it returns null rather than 0 when no
        /// identity is present.
        /// </summary>
        public int? GetStoreIdFromHttpContext()
        { UserIdentity? currentUser = (UserIdentity?)context.HttpContext.Items["UserIdentity"]; 
            if (currentUser != null)
            {
                return currentUser.StoreId;
            }
            else return null;


                 }
        /// <summary>
        /// Changes the store on an existing identity only. With no UserIdentity item nothing is
        /// stored, so a later GetStoreIdFromHttpContext still returns null.
        /// </summary>
        public void SetStoreIdInHttpContext(int storeId)
        {
            UserIdentity? currentUser = (UserIdentity?)context.HttpContext.Items["UserIdentity"];
            if (currentUser != null)
            {
                currentUser.StoreId = storeId;
                // Stores the same object again; the previous line already changed it in place.
                context.HttpContext.Items["UserIdentity"] = currentUser;
            }

        }
        public int? GetStoreModuleIdFromHttpContext()
        {
            UserIdentity? currentUser = (UserIdentity?)context.HttpContext.Items["UserIdentity"];
            if (currentUser != null)
            {
                return currentUser.ModuleId;
            }
            else return null;

        }
        /// <summary>
        /// Mirrors SetStoreIdInHttpContext for the module id, and likewise does nothing when no
        /// identity is present.
        /// </summary>
        public void SetStoreModuleIdInHttpContext(int moduleId)
        {
            UserIdentity? currentUser = (UserIdentity?)context.HttpContext.Items["UserIdentity"];
            if (currentUser != null)
            {
                currentUser.ModuleId = moduleId;
                context.HttpContext.Items["UserIdentity"] = currentUser;
            }

        }

        /// <summary>
        /// Checks run in a fixed order: unconfirmed email, then wrong password on an unlocked
        /// account, then active lockout, then wrong password after the lockout ended, then success.
        /// A null user skips every branch and gets the account-not-found message. A locked account
        /// with the correct password still gets the locked message until LockoutEnd passes.
        /// </summary>
        public async Task<RequestResponse> Authenticate(AuthenticateRequest model, AuthenticationRequestSettings settings, User user, List<ZALVALIN.Domain.Common.Entities.Cloud.Role> userRole, string passwordEncryptionKey)
        {
            if (user != null && !user.EmailConfirmed)
                return new RequestResponse { status = false, message = "Your account is not verified yet." };

            // The stored hash is compared with this encryption of the submitted password, so the
            // key must be the same one used when the password was saved.
            string EncryptedPassword = helperService.Encrypt(model.Password, passwordEncryptionKey);

            // Only unlocked accounts count failures. Starting from 0, five wrong attempts raise
            // AccessFailedCount to 5, and the sixth sets the lockout for AccountLockOutHours in
            // local time (for example 2 hours from now) without incrementing the count.
            if (user != null && user.PasswordHash != EncryptedPassword && !user.LockoutEnabled)
            {
                if (user.AccessFailedCount == 5)
                {
                    user.LockoutEnabled = true;
                    user.LockoutEnd = DateTime.Now.AddHours(settings.AccountLockOutHours);
                }
                else
                {
                    user.AccessFailedCount += 1;
                }
                // Saves the counter or lockout change before reporting the failure.
                await unitOfWork.Complete();
                return new RequestResponse { status = false, message = "Either email or password is wrong." };
            }

            // A null LockoutEnd makes both time comparisons false, so neither lockout branch
            // applies.
            if (user != null && user.LockoutEnabled && DateTimeOffset.Now < user.LockoutEnd)
            {
                return new RequestResponse { status = false, message = "Your account is locked due to max failure attempts reached. Will be unlocked at " + user.LockoutEnd?.ToString("dd/MM/yyy hh:mm:ss") };
            }
            // After the lockout has ended, a wrong password is refused without changing the
            // counter, because the first failure branch runs only while LockoutEnabled is false.
            if (user != null && user.LockoutEnabled && DateTimeOffset.Now >= user.LockoutEnd && user.PasswordHash != EncryptedPassword)
            {

                return new RequestResponse { status = false, message = "Either email or password is wrong." };

            }

            if (user != null && user.PasswordHash == EncryptedPassword)
            {
                DateTime TokenExpiresOn = new DateTime();
                // No store id is passed, so the token carries only the encrypted user-id claim.
                var Token = GenerateJwtToken(user.Id, settings, out TokenExpiresOn);
                var viewModel = mapper.Map<BaseAuthenticateResponseViewModel>(user);
                viewModel.Token = Token;
                viewModel.TokenExpiresOn = TokenExpiresOn;

                // Role names come from the separately passed userRole list, joined by commas:
                // Admin and Manager become "Admin,Manager". They are used only when the user
                // entity has at least one UserRoles entry.
                if (user.UserRoles.Count > 0)
                {
                    if(userRole!=null)
                        viewModel.Role = string.Join(",", userRole.Select(x => x.Name));                    
                }

                // A successful sign-in clears the failure count and the lockout flag, but saves
                // only when a count was recorded; LockoutEnd keeps its old value.
                if (user.AccessFailedCount > 0)
                {
                    user.AccessFailedCount = 0;
                    user.LockoutEnabled = false;
                    await unitOfWork.Complete();
                }

                // Identity is encrypted with the key passed to this method, while the token claims
                // use settings.PasswordEncryptionKey.
                viewModel.Identity = helperService.Encrypt(user.Id.ToString(), passwordEncryptionKey);

                viewModel.Photo= user.proflePicture;



                return new RequestResponse { status = true, message = "You are successfully login.", data = viewModel };
            }

            return new RequestResponse { status = false, message = "Account with this email doesn't exists." }; ;

        }

        /// <summary>
        /// Signs with the ASCII bytes of JWTEncryptionKey using HMAC-SHA256, with issuer and
        /// audience taken from settings. Claim types and values are encrypted under
        /// settings.PasswordEncryptionKey, so a reader must encrypt "UserId" with that key to find
        /// the user-id claim. A store-id claim is added only when storeId is given.
        /// </summary>
        private string GenerateJwtToken(int userId, AuthenticationRequestSettings settings, out DateTime TokenExpiresOn, Nullable<int> storeId = null)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            var key = Encoding.ASCII.GetBytes(settings.JWTEncryptionKey);
            Claim[] claims = null;
            var userIdClaimType = helperService.Encrypt("UserId", settings.PasswordEncryptionKey);
            var userIdClaimValue = helperService.Encrypt(userId.ToString(), settings.PasswordEncryptionKey);
            if (storeId == null)
            {
                claims = new Claim[]
                            {
                        new Claim(userIdClaimType, userIdClaimValue)
                            };

            }
            else if (storeId != null)
            {
                claims = new Claim[]
                     {
                        new Claim(userIdClaimType, userIdClaimValue),
                        new Claim(helperService.Encrypt("StoreId", settings.PasswordEncryptionKey), helperService.Encrypt(storeId.ToString(), settings.PasswordEncryptionKey))
                     };

            }

            //Issue Request Token
            TokenExpiresOn = DateTime.UtcNow.AddMinutes(settings.JWTValidMinutes);

            // Expiry is UTC now plus JWTValidMinutes; with 30, the token expires 30 minutes after
            // issue. The same value goes back through TokenExpiresOn, so the response matches the
            // token's lifetime.
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(claims),
                Expires = TokenExpiresOn,
                Issuer = settings.JWTIssuer,
                Audience = settings.JWTAudience,
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256Signature)
            };
            var token = tokenHandler.CreateToken(tokenDescriptor);
            return tokenHandler.WriteToken(token);

        }
        /// <summary>
        /// ReadToken only decodes the token and does not check its signature or lifetime. The
        /// method returns the value of the first claim whose type equals claimType exactly, so for
        /// tokens issued here claimType must be the encrypted form. First throws when no claim
        /// matches.
        /// </summary>
        public string GetClaim(string token, string claimType)
        {
            var handler = new JwtSecurityTokenHandler();
            var jwtSecurityToken = handler.ReadToken(token) as JwtSecurityToken;
            string value = jwtSecurityToken.Claims.First(claim => claim.Type == claimType).Value;
            return value;

        }

        /// <summary>
        /// Confirms the email only once: the first call sets EmailConfirmed and saves, and any
        /// later call for the same user reports the link as expired.
        /// </summary>
        public async Task<RequestResponse> Verify(string email, User dbUser)
        {
            if (dbUser == null)
            {
                return new RequestResponse { status = false, message = "User doesn't exists in our database." };
            }
            else
            {
                if (!dbUser.EmailConfirmed)
                {
                    dbUser.EmailConfirmed = true;
                    await unitOfWork.Complete();
                    return new RequestResponse { status = true, message = "Your Email is verified.Please Login" };
                }
                else
                    return new RequestResponse { status = false, message = "Verification Link has been expired.Please Login" };
            }
        }

        /// <summary>
        /// mailDetails is filled before GetContent runs, because GetContent builds the body from
        /// those fields. The link is clientRestPasswordUrl with the encrypted email appended
        /// directly, with no separator added. The mail service's result is returned unchanged.
        /// </summary>
        public async Task<RequestResponse> SendRestPasswordLink(string userName, string email, IMailService emailService, ITemplateService templateService, string passwordEncryprionKey, string clientRestPasswordUrl)
        {
            templateService.mailDetails = new MailDetails();
            templateService.mailDetails.To = email;
            templateService.mailDetails.userName = userName;
            templateService.mailDetails.subject = "Password Reset Request";
            templateService.mailDetails.link = clientRestPasswordUrl + helperService.Encrypt(email, passwordEncryprionKey);
            templateService.mailDetails.body = templateService.GetContent();

            return await emailService.Send(templateService.mailDetails);
        }

        /// <summary>
        /// Allows one pending reset request. The flag is set only after the mail is sent
        /// successfully, so a failed send can be retried; ResetPassword clears the flag.
        /// </summary>
        public async Task<RequestResponse> ForgotPassword(string email, User dbUser, IMailService emailService, ITemplateService templateService, string passwordEncryptionKey, string clientRestPasswordUrl)
        {
            if (dbUser == null)
            {
                return new RequestResponse { status = false, message = "User doesn't exists in our database." };
            }

            if (dbUser.isPasswordResetRequested == true)
            {
                return new RequestResponse { status = false, message = "Reset password link has been already sent please verify your registered email." };
            }

            var response = await SendRestPasswordLink(dbUser.NormalizedUserName, email, emailService, templateService, passwordEncryptionKey, clientRestPasswordUrl);

            if (!response.status)
                return new RequestResponse { status = false, message = "Unable to send link to reset password.Please try after some time." };


            dbUser.isPasswordResetRequested = true;

            await unitOfWork.Complete();

            return new RequestResponse { status = true, message = "Reset password link has been been sent.Please verify your email." };
        }

        /// <summary>
        /// Succeeds only while a reset is pending. It stores the new encrypted password and clears
        /// the flag, so the same link fails afterwards unless a new request sets the flag again.
        /// </summary>
        public async Task<RequestResponse> ResetPassword(ChangePassword model, User dbUser, string passwordEncryptionKey)
        {
            if (dbUser == null)
            {
                return new RequestResponse { status = false, message = "User doesn't exists in our database." };
            }

            if (dbUser.isPasswordResetRequested != true)
            {
                return new RequestResponse { status = false, message = "Reset password link has been expired." };
            }

            dbUser.PasswordHash = helperService.Encrypt(model.newPassword, passwordEncryptionKey);
            dbUser.isPasswordResetRequested = false;

            await unitOfWork.Complete();
            return new RequestResponse { status = true, message = "Password Updated Successfully." };

        }

        /// <summary>
        /// Reports the link as expired only for a loaded user without a pending reset request.
        /// </summary>
        public RequestResponse CheckResetPasswordLinkExpires(string EncryptedEmail, User dbUser)
        {
            if (dbUser != null && dbUser.isPasswordResetRequested != true)
            {
                return new RequestResponse { status = false, message = "Reset password link has been expired." };
            }

            return new RequestResponse { status = true, message = "Reset password link is Active." };
        }

        /// <summary>
        /// Requires the loaded user's email to equal model.currentEmail and the new address to be
        /// unused; dbUserByEmail is the caller's lookup of that address. The OTP is saved before
        /// the mail is sent, so it stays stored even if sending fails. On success only the message
        /// is replaced; otherwise the mail service's response is returned as is.
        /// </summary>
        public async Task<RequestResponse> SendUpdateEmailOTP(ChangeContactDetails model, User dbUser, User dbUserByEmail, IOTPGenerator otpGenerator, IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver)
        {
            if (dbUser != null && dbUser.Email == model.currentEmail)
            {
                User? dbUserExists = dbUserByEmail;

                if (dbUserExists != null)
                {
                    return new RequestResponse { status = false, message = "Account with this email already exists in our database" };
                }

                dbUser.emailOTP = otpGenerator.GetOTP();

                await unitOfWork.Complete();

                var templateService = templateServiceResolver(TemplateType.UpdateEmail);

                templateService.mailDetails = new MailDetails();
                templateService.mailDetails.To = model.newEmail;
                templateService.mailDetails.userName = dbUser.NormalizedUserName;
                templateService.mailDetails.subject = "OTP to update email address";
                templateService.mailDetails.OTP = dbUser.emailOTP;
                templateService.mailDetails.body = templateService.GetContent();

                var response = await emailService.Send(templateService.mailDetails);
                if (response != null && response.status)
                {
                    response.message = "OTP to update email has been sent to your new email id";
                }

                return response;

            }

            return new RequestResponse { status = false, message = "Wrong current email.It doen't exists in our database" };
        }

        /// <summary>
        /// Same flow as the email change, but the OTP goes to the user's current email. It uses the
        /// same emailOTP field, so whichever OTP was sent last replaces the other.
        /// </summary>
        public async Task<RequestResponse> SendUpdatePhoneOTP(ChangeContactDetails model, User dbUser, IOTPGenerator otpGenerator, IMailService emailService, Func<TemplateType, ITemplateService> templateServiceResolver)
        {
            if (dbUser != null)
            {
                dbUser.emailOTP = otpGenerator.GetOTP();

                await unitOfWork.Complete();

                var templateService = templateServiceResolver(TemplateType.UpdatePhone);

                templateService.mailDetails = new MailDetails();
                templateService.mailDetails.To = dbUser.Email;
                templateService.mailDetails.userName = dbUser.NormalizedUserName;
                templateService.mailDetails.subject = "OTP to update phone number";
                templateService.mailDetails.OTP = dbUser.emailOTP;
                templateService.mailDetails.body = templateService.GetContent();

                var response = await emailService.Send(templateService.mailDetails);
                if (response != null && response.status)
                {
                    response.message = "OTP to update phone number has been sent to your email id";
                }

                return response;

            }

            return new RequestResponse { status = false, message = "Wrong current email.It doen't exists in our database" };
        }

        /// <summary>
        /// An empty stored OTP never matches, and success resets it to empty, so each OTP works
        /// once. The new email also becomes the UserName.
        /// </summary>
        public async Task<RequestResponse> UpdateEmail(ChangeContactDetails Model, User dbUser)
        {
            if (dbUser != null && !string.IsNullOrEmpty(dbUser.emailOTP) && dbUser.emailOTP == Model.OTP)
            {
                dbUser.Email = Model.newEmail;
                dbUser.UserName = Model.newEmail;
                dbUser.emailOTP = "";
                await unitOfWork.Complete();
                return new RequestResponse { status = true, message = "Email Updated Successfully" };
            }
            else
                return new RequestResponse { status = false, message = "Wrong OTP" };
        }
        /// <summary>
        /// Same one-time OTP check as UpdateEmail, but it changes only PhoneNumber.
        /// </summary>
        public async Task<RequestResponse> UpdatePhone(ChangeContactDetails Model, User dbUser)
        {
            if (dbUser != null && !string.IsNullOrEmpty(dbUser.emailOTP) && dbUser.emailOTP == Model.OTP)
            {
                dbUser.PhoneNumber = Model.newPhone;
                dbUser.emailOTP = "";
                await unitOfWork.Complete();
                return new RequestResponse { status = true, message = "Phone Number Updated Successfully" };
            }
            else
                return new RequestResponse { status = false, message = "Wrong OTP" };
        }

        public UserProfile GetUserProfile(User dbUser)
        {
            return mapper.Map<UserProfile>(dbUser);
        }

        /// <summary>
        /// Overwrites the names and additional info with the model values as given.
        /// NormalizedUserName is rebuilt as first name, a space, then last name: "A" and "B" give
        /// "A B". The phone is replaced only when model.phone is not blank.
        /// </summary>
        public async Task<RequestResponse> UpdateUserProfile(UserProfile model, User dbUser)
        {
            if (dbUser != null)
            {
                dbUser.firstName = model.firstName;
                dbUser.lastName = model.lastName;
                dbUser.middleName = model.middleName;
                dbUser.additionalInfo = model.additionalInfo;
                dbUser.NormalizedUserName = model.firstName + " " + model.lastName;
                if (!string.IsNullOrWhiteSpace(model.phone))
                {
                    dbUser.PhoneNumber = model.phone;
                }
                await unitOfWork.Complete();
                return new RequestResponse { status = true, message = "Profile Info Updated Successfully" };
            }
            else
                return new RequestResponse { status = false, message = "Error while updating Profile Info.Please try after sometime" };
        }
        /// <summary>
        /// Checks the old password by encrypting it with the same key and comparing the result with
        /// the stored value. A wrong password and a null user give the same failure message.
        /// </summary>
        public async Task<RequestResponse> ChangePassword(ChangePassword model, User dbUser, string passwordEncryptionKey)
        {
            string currentPassword = helperService.Encrypt(model.oldPassword, passwordEncryptionKey);
            if (dbUser != null && dbUser.PasswordHash == currentPassword)
            {
                dbUser.PasswordHash = helperService.Encrypt(model.newPassword, passwordEncryptionKey);
                await unitOfWork.Complete();
                return new RequestResponse { status = true, message = "Password Updated Successfully" };
            }
            else
                return new RequestResponse { status = false, message = "Password not updated.Please try after sometime" };

        }

        /// <summary>
        /// Also saves and reports success when the path is blank, leaving the existing picture in
        /// place.
        /// </summary>
        public async Task<RequestResponse> UpdateProfilePic(string path, User dbUser)
        {
            if (dbUser != null)
            {
                if (!string.IsNullOrWhiteSpace(path))
                {
                    dbUser.proflePicture = path;
                }
                await unitOfWork.Complete();
                return new RequestResponse { status = true, message = "Profile Picture Updated Successfully" };
            }
            else
                return new RequestResponse { status = false, message = "Error while uploadig Profile Picture. Please try after sometime" };
        }
    }
}
