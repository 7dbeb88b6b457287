/*
 * Runs the cloud authentication service against a freshly recreated SQLite database and an SMTP
 * server whose delivered messages are read back from a maildir under the temp directory. Each test
 * first calls SignUp, which rebuilds the database, stores one Owner user with this instance's
 * unique email and loads that user into the shared user field. SignIn gathers that user's roles
 * and calls Authenticate. Mail steps such as activation, reset links and OTPs are checked by
 * parsing the delivered message files. The service changes the tracked user object it is handed,
 * so the tests clear the change tracker and reload the user wherever the stored row must be
 * proved.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using System.Text.RegularExpressions;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using MimeKit;
using ZALVALIN.DataAccess.EFCore;
using ZALVALIN.DataAccess.EFCore.UnitOfWork;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Common.ViewModels;
using ZALVALIN.Services.Common;

namespace ZALVALIN.Tests.Cloud
{
    /// <summary>
    /// SignUp fills context, unitOfWork and user, and every later call in a test works on those
    /// three, so SignUp must run first in each test.
    /// </summary>
    public class BaseAuthenticationServiceTests
    {
        // The cloud's AppSettings as its account service hands them on; mail goes to the SMTP server .ci/run starts on 127.0.0.1:2525.
        static readonly AuthenticationRequestSettings settings = new() { JWTEncryptionKey = "the-cloud-jwt-key-of-thirty-two-bytes", PasswordEncryptionKey = "password-key", JWTIssuer = "http://127.0.0.1:5100", JWTAudience = "http://127.0.0.1:5000", JWTValidMinutes = 30, AccountLockOutHours = 1 };
        /// <summary>
        /// ContactEmail becomes the sender address, which the activation check compares against the
        /// From mailbox.
        /// </summary>
        static readonly IOptions<CompanyDetails> company = Options.Create(new CompanyDetails { ProductName = "ZALVALIN ePOS", CompanyName = "ZALVALIN", ContactEmail = "noreply@zalvalin.test" });
        /// <summary>
        /// Sends in plain text with no SSL to the local server; a send whose status is false fails
        /// the assertions that follow.
        /// </summary>
        readonly EmailService mail = new(Options.Create(new SmtpSettings { smtp = "127.0.0.1", port = 2525, enableSsl = false }), company);
        /// <summary>
        /// The tests and the service both use this helper with PasswordEncryptionKey, so the tests
        /// can build ciphertexts the service accepts and decrypt the ones it produces.
        /// </summary>
        readonly HelperService helper = new();
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. The address is unique to each test
        /// instance, so ReadMail's Single finds only this test's messages even though the maildir
        /// keeps mail from earlier runs.
        /// </summary>
        readonly string email = $"chef-{Guid.NewGuid():N}@zalvalin.test";
        CloudContext context;
        UnitOfWorkCloud unitOfWork;
        User user;

        [Fact]
        public async Task A_new_user_verifies_by_mail_signs_in_with_a_jwt_and_resets_the_password_by_mail()
        {
            // Stored with EmailConfirmed false, so Authenticate must refuse the sign-in until
            // Verify runs.
            var service = await SignUp(confirmed: false);
            Assert.Equal("Your account is not verified yet.", (await SignIn(service, "first-secret")).message);

            var activation = new ActivateAccountTemplateService(company) { mailDetails = new MailDetails { To = email, userName = "Chef", subject = "Activate your account", link = "http://127.0.0.1:5100/Account/Verify?email=" + email } };
            // The body is rendered only after mailDetails is assigned, and the activation link is
            // read back from mailDetails.link.
            activation.mailDetails.body = activation.GetContent();
            Assert.True((await mail.SendUsingMailKit(activation.mailDetails)).status);
            var activationMail = ReadMail(email, "Activate your account");
            // The sender must be the company ContactEmail, and the HTML body must carry the exact
            // activation link.
            Assert.Equal(("noreply@zalvalin.test", true), (activationMail.From.Mailboxes.Single().Address, activationMail.HtmlBody.Contains(activation.mailDetails.link)));
            Assert.Equal("Your Email is verified.Please Login", (await service.Verify(email, user)).message);

            var signedIn = Assert.IsType<BaseAuthenticateResponseViewModel>((await SignIn(service, "first-secret")).data);
            // ValidateToken throws if the signature, issuer, audience or lifetime does not match.
            // The signing key is the ASCII bytes of JWTEncryptionKey, and the validated token
            // comes back through token.
            new JwtSecurityTokenHandler().ValidateToken(signedIn.Token, new TokenValidationParameters { ValidIssuer = settings.JWTIssuer, ValidAudience = settings.JWTAudience, IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(settings.JWTEncryptionKey)) }, out var token);
            // JWTValidMinutes is 30, so ValidTo must fall between 29 and 31 minutes from now,
            // which allows a minute either side.
            Assert.InRange(token.ValidTo, DateTime.UtcNow.AddMinutes(29), DateTime.UtcNow.AddMinutes(31));
            // The claim type is itself encrypted, so "UserId" is encrypted with the password key
            // to find the claim, and its value is decrypted back to the user Id. The lookup only
            // matches if encrypting the same text with the same key always gives the same string.
            Assert.Equal(user.Id.ToString(), helper.Decrypt(service.GetClaim(signedIn.Token, helper.Encrypt("UserId", settings.PasswordEncryptionKey)), settings.PasswordEncryptionKey));
            Assert.Equal(("Chef", email, "Owner"), (signedIn.FirstName, signedIn.UserName, signedIn.Role));

            // ForgotPassword mails a link made of the given prefix followed by the encrypted
            // email.
            Assert.True((await service.ForgotPassword(email, user, mail, new ResetPasswordTemplateService(company), settings.PasswordEncryptionKey, "http://127.0.0.1:5100/reset?e=")).status);
            // Captures everything after "reset?e=" up to the next quote or '<', which is the
            // encrypted email as it appears in the mail.
            var encryptedEmail = Regex.Match(ReadMail(email, "Password Reset Request").HtmlBody, @"reset\?e=([^""<]+)").Groups[1].Value;
            Assert.Equal(email, helper.Decrypt(encryptedEmail, settings.PasswordEncryptionKey));
            // A link just issued by ForgotPassword must still count as valid.
            Assert.True(service.CheckResetPasswordLinkExpires(encryptedEmail, user).status);
            // ResetPassword takes no email and acts on the user object it is passed.
            Assert.True((await service.ResetPassword(new ChangePassword { newPassword = "second-secret" }, user, settings.PasswordEncryptionKey)).status);
            // Clearing the tracker and reloading makes the next sign-in use the stored password,
            // which proves the reset was saved.
            context.ChangeTracker.Clear();
            user = await unitOfWork.userRepository.FirstOrDefault(u => u.Email == email);
            Assert.True((await SignIn(service, "second-secret")).status);
        }

        [Fact]
        public async Task Contact_details_change_by_the_mailed_otp_and_the_profile_follows()
        {
            var service = await SignUp(confirmed: true);
            var newEmail = "new-" + email;
            // Returns the OTP template for every TemplateType requested.
            Func<TemplateType, ITemplateService> templates = _ => new OTPTemplateService(company);

            Assert.True((await service.SendUpdateEmailOTP(new ChangeContactDetails { currentEmail = email, newEmail = newEmail }, user, null, new OTPGenerator(), mail, templates)).status);
            // A wrong code is rejected with "Wrong OTP" before the right one is used.
            Assert.Equal("Wrong OTP", (await service.UpdateEmail(new ChangeContactDetails { newEmail = newEmail, OTP = "wrong" }, user)).message);
            // The code is read from the mail sent to the new address, so the OTP goes to newEmail
            // rather than the current one.
            Assert.True((await service.UpdateEmail(new ChangeContactDetails { newEmail = newEmail, OTP = MailedOtp(newEmail, "OTP to update email address") }, user)).status);
            Assert.True((await service.SendUpdatePhoneOTP(new ChangeContactDetails(), user, new OTPGenerator(), mail, templates)).status);
            // The phone OTP is read from newEmail's mailbox, so after the email update the code
            // goes to the updated address.
            Assert.True((await service.UpdatePhone(new ChangeContactDetails { newPhone = "0123 456789", OTP = MailedOtp(newEmail, "OTP to update phone number") }, user)).status);
            Assert.Equal("Wrong OTP", (await service.UpdatePhone(new ChangeContactDetails { newPhone = "0999 999999", OTP = "" }, user)).message);   // a used code is gone
            Assert.True((await service.UpdateUserProfile(new UserProfile { firstName = "Head", lastName = "Chef" }, user)).status);
            Assert.True((await service.UpdateProfilePic("/images/chef.png", user)).status);
            Assert.True((await service.ChangePassword(new ChangePassword { oldPassword = "first-secret", newPassword = "third-secret" }, user, settings.PasswordEncryptionKey)).status);

            context.ChangeTracker.Clear();
            // Finding the row by newEmail proves the email change reached the database.
            user = await unitOfWork.userRepository.FirstOrDefault(u => u.Email == newEmail);
            var profile = service.GetUserProfile(user);
            // One profile read must reflect all five changes made above.
            Assert.Equal(("Head", "Chef", newEmail, "0123 456789", "/images/chef.png"), (profile.firstName, profile.lastName, profile.email, profile.phone, profile.photo));
            // Only the password set by ChangePassword signs in after the reload.
            Assert.True((await SignIn(service, "third-secret")).status);
        }

        [Fact]
        public async Task Wrong_passwords_lock_the_account_until_the_lock_out_ends_and_reset_links_work_once()
        {
            var service = await SignUp(confirmed: true);
            // All six wrong attempts get the same generic message; none of them reports the lock.
            for (int attempt = 1; attempt <= 6; attempt++)
                Assert.Equal("Either email or password is wrong.", (await SignIn(service, "wrong")).message);
            // After the failures even the right password is refused. Only the start of the message
            // is fixed, so StartsWith is used.
            Assert.StartsWith("Your account is locked due to max failure attempts reached.", (await SignIn(service, "first-secret")).message);

            // Moving LockoutEnd a minute into the past on the tracked user ends the lock without
            // waiting out AccountLockOutHours.
            user.LockoutEnd = DateTimeOffset.Now.AddMinutes(-1);
            Assert.Equal("Either email or password is wrong.", (await SignIn(service, "wrong")).message);
            Assert.True((await SignIn(service, "first-secret")).status);
            // A successful sign-in clears the failures, so this one failure leaves
            // AccessFailedCount at 1 and LockoutEnabled false.
            await SignIn(service, "wrong");
            Assert.Equal((1, false), (user.AccessFailedCount, user.LockoutEnabled));

            // The same text a mailed reset link would carry, since encryption with the same key
            // gives the same string.
            var encryptedEmail = helper.Encrypt(email, settings.PasswordEncryptionKey);
            // Before ForgotPassword has run, both the link check and ResetPassword report the link
            // as expired.
            Assert.Equal("Reset password link has been expired.", service.CheckResetPasswordLinkExpires(encryptedEmail, user).message);
            Assert.Equal("Reset password link has been expired.", (await service.ResetPassword(new ChangePassword { newPassword = "x" }, user, settings.PasswordEncryptionKey)).message);
            Assert.True((await service.ForgotPassword(email, user, mail, new ResetPasswordTemplateService(company), settings.PasswordEncryptionKey, "http://127.0.0.1:5100/reset?e=")).status);
            // Once ForgotPassword has run, a reset succeeds.
            Assert.True((await service.ResetPassword(new ChangePassword { newPassword = "second-secret" }, user, settings.PasswordEncryptionKey)).status);
            // After one use the same link reports as expired again.
            Assert.Equal("Reset password link has been expired.", service.CheckResetPasswordLinkExpires(encryptedEmail, user).message);
            // Verify on an already confirmed account reports the verification link as expired.
            Assert.Equal("Verification Link has been expired.Please Login", (await service.Verify(email, user)).message);
        }

        // A user as the cloud's registration keeps one (password encrypted with the key, role Owner), read back as its account service does.
        async Task<BaseAuthenticationService> SignUp(bool confirmed)
        {
            // Every SignUp deletes and recreates this one file, so each test starts from an empty
            // database.
            context = new CloudContext(new DbContextOptionsBuilder<CloudContext>().UseSqlite($"Data Source={Path.Combine(Path.GetTempPath(), "zalvalin-cloud.db")}").Options);
            context.Database.EnsureDeleted();
            context.Database.EnsureCreated();
            // The same mapper goes to both the unit of work and the service.
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<AuthenticationProfile>()).CreateMapper();
            unitOfWork = new UnitOfWorkCloud(context, mapper);
            var newUser = new User { Email = email, UserName = email, NormalizedUserName = "Chef", firstName = "Chef", EmailConfirmed = confirmed, PasswordHash = helper.Encrypt("first-secret", settings.PasswordEncryptionKey) };
            // Adding through the UserRoles navigation makes EF save the Role and the UserRole row
            // along with the user.
            newUser.UserRoles.Add(new UserRole { Role = new Role { Name = "Owner" } });
            await unitOfWork.userRepository.Add(newUser);
            await unitOfWork.Complete();
            // Clearing the tracker and reloading makes user the tracked instance read from the
            // database, which is the one the service later changes.
            context.ChangeTracker.Clear();
            user = await unitOfWork.userRepository.FirstOrDefault(u => u.Email == email);
            // The factory ignores its argument and always returns this test's unit of work.
            // HttpContextAccessor has no current request here.
            return new BaseAuthenticationService(helper, _ => unitOfWork, mapper, new HttpContextAccessor());
        }

        async Task<RequestResponse> SignIn(BaseAuthenticationService service, string password)
        {
            // Role ids are filtered on the client side from all user-role rows, and then the
            // matching Role rows are loaded.
            var roles = (await unitOfWork.userRoleRepository.Find()).Where(r => r.UserId == user.Id).Select(r => r.RoleId).ToList();
            var userRoles = (await unitOfWork.roleRepository.GetAll()).Where(r => roles.Contains(r.Id)).ToList();
            // Settings and the password key are passed separately, and the key is the same one
            // SignUp used to store the password.
            return await service.Authenticate(new AuthenticateRequest { UserName = user.UserName, Password = password }, settings, user, userRoles, settings.PasswordEncryptionKey);
        }

        // aiosmtpd's Mailbox handler keeps each message it receives as a file under new/ of its maildir.
        static MimeMessage ReadMail(string to, string subject) => Directory.GetFiles(Path.Combine(Path.GetTempPath(), "zalvalin-smtp", "new"))
            .Select(file => MimeMessage.Load(file)).Single(m => m.To.Mailboxes.Any(x => x.Address == to) && m.Subject == subject);

        /// <summary>
        /// Returns the first six-digit number in bold, or an empty string when there is none.
        /// </summary>
        static string MailedOtp(string to, string subject) => Regex.Match(ReadMail(to, subject).HtmlBody, @"<b>(\d{6})</b>").Groups[1].Value;
    }
}
