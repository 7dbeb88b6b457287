using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using System.Text.Json.Serialization;
using System.IO;

namespace ZALVALIN.Domain.Common.Models
{
    #region request-response section
    /// <summary>
    ///  An API response should return the appropriate http status code as well as having the option to return a JSON body.
    ///  An API response should support two possible scenarios: 
    ///  a response where the request was successful and a response where the request was not successful.
    /// Basic class for each request
    /// </summary>
    public class RequestResponse
    {
        /// <summary>
        /// A new response starts as a success with an empty message, so a failure must set
        /// IsSuccess to false explicitly.
        /// </summary>
        public RequestResponse()
        {
            this.IsSuccess = true;
            this.Message = string.Empty;
        }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }



    /// <summary>
    /// User request to login
    /// </summary>
    public class AuthenticateRequest
    {
        /// <summary>
        /// These attributes take effect only where model validation runs, such as ASP.NET Core
        /// model binding.
        /// </summary>
        [Required]
        [EmailAddress]
        public string Email { get; set; }

        [Required]
        public string Password { get; set; }
    }

    /// <summary>Class to authenticate the user with server
    /// 
    /// </summary>
    public class AuthenticationRequestSettings
    {
        /// <summary>Maximum number of attempts for user to connect, after this attempt user will get locked out
        /// 
        /// </summary>
        public int maxFailedAccessAttemptsBeforeLockout { get; set; }

        /// <summary>Default minutes user will wait before next attempt to connect
        /// Server will use this settings minutes for calculating the next time 
        /// when client will be able to connect
        /// </summary>
        public int defaultLockoutTimeSpanInMinutes { get; set; }

        /// <summary>Number of minutes access token will be valid
        /// If token issued to user is expire, user will not be able to do any thing on the server
        /// </summary>
        public int accessTokenExpiryTimeSpanInMinutes { get; set; }

        /// <summary>Number hours refresh token token will be valid
        /// If access token is expire, user can get the new access token claim by providing the refresh token
        /// 
        /// </summary>
        public int refreshTokenExpiryTimeSpanInHour { get; set; }

        /// <summary>Number days refresh token will be valid
        /// When refresh token expire, user will need to login to the server with valid credentials
        /// </summary>
        public int refreshTokenExpiryTimeSpanInDay { get; set; }
    }
    /// <summary>
    ///  Success response - when the request was successful, you will receive a HTTP status code of 200 OK as well as a JSON body.
    /// </summary>

    public class AuthenticateSuccessResult
    {

        /// <summary>
        /// Three DateTime parameters are easy to swap. accessTokenValidTo goes to validTo,
        /// refreshTokenValidTo goes to refreshTokenExpiry, and the last parameter goes to
        /// accessTokenExpiry.
        /// </summary>
        public AuthenticateSuccessResult(string accessToken, string refreshToken, DateTime accessTokenValidTo, DateTime refreshTokenValidTo, dynamic userRoles, dynamic stores, DateTime accessTokenExpiry)
        {
            this.accessTokenExpiry = accessTokenExpiry;
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
            this.validTo = accessTokenValidTo;
            this.refreshTokenExpiry = refreshTokenValidTo;
            this.roles = userRoles;
            this.stores = stores;
        }


        /// <summary>
        /// With private setters, these values are fixed by the constructor.
        /// </summary>
        public string accessToken { get; private set; }

        public string refreshToken { get; private set; }

        public DateTime accessTokenExpiry { get; private set; }
        public DateTime validTo { get; private set; }
        public DateTime refreshTokenExpiry { get; private set; }
        /// <summary>
        /// Declared dynamic, so member access on roles and stores is checked only at run time.
        /// </summary>
        public dynamic roles { get; private set; }
        public dynamic stores { get; private set; }
    }
    #endregion

    public class ChangePassword
    {
        [Required]
        public string Email { get; set; }

        /// <summary>
        /// CurrentPassword is not required and may arrive null.
        /// </summary>
        public string CurrentPassword { get; set; }
        [Required]
        public string Password { get; set; }
        /// <summary>
        /// Validation fails unless this equals Password exactly, including letter case.
        /// </summary>
        [Required]
        [Compare("Password")]
        public string ConfirmPassword { get; set; }

    }

    /// <summary>
    /// Users are allowed to modify 
    /// Email
    /// Phone
    /// For Update , email and phone need otp validation
    /// </summary>
    public class ChangeContactDetails

    {
        /// <summary>
        /// No field is marked required, so Email, Phone and OTP may each be null.
        /// </summary>
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string OTP { get; set; }

    }


    public class UserProfile
    {
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleName { get; set; }

        #region ui specific
        public string image { get; set; }

        #endregion
    }

    /// <summary>
    /// Nothing here derives offset or totalPages from the other fields, so whoever fills this
    /// object must keep them consistent.
    /// </summary>
    public class paging
    {
        public int totalRecords { get; set; }
        public int currentPage { get; set; }
        public int pageSize { get; set; }
        public int offset { get; set; }
        public int totalPages { get; set; }
    }

    public class MailDetails
    {
        /// <summary>
        /// Only the sender must be given. To defaults to null, while Subject and Body default to
        /// empty.
        /// </summary>
        public MailDetails(string _from, string _to = null, string _subject = "", string _body = "")
        {
            this.From = _from;
            this.To = _to;
            this.Subject = _subject;
            this.Body = _body;
        }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// The constructor does not set these or the sale fields below, so they start null.
        /// </summary>
        public string FirstName { get; set; }
        public string Email { get; set; }
        public string OTP { get; set; }


        public string DateOfSale { get; set; }
        public string ReferenceNo { get; set; }
        public string TotalSale { get; set; }

    }

    public class CompanyDetails
    {
        public string CompanyName { get; set; }
        public string ProductName { get; set; }
        public string FacebookLink { get; set; }
        public string LinkedIn { get; set; }
        public string Support { get; set; }
    }




    /// <summary>
    /// File to upload
    /// </summary>
    public class FileModel
    {
        /// <summary>
        /// Both flags start true, so an object initializer must set them false to keep a given file
        /// name or to keep the old file.
        /// </summary>
        public FileModel()
        {
            this.GuidNameRequired = true;
            this.DeleteOldFileIfAny = true;
        }
        /// <summary>
        /// Required applies only through model validation, so a FileModel built in code can still
        /// have a null file.
        /// </summary>
        [Required]
        public IFormFile file { get; set; }
        /// <summary>
        /// If FileName not specified then default guid name will generate
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// Default yes , if FileName specified and false then it will assign FileName
        /// </summary>
        public Boolean GuidNameRequired { get; set; }

        /// <summary>
        /// Default yes , will delete old file if any
        /// </summary>
        public Boolean DeleteOldFileIfAny { get; set; }
        public String OldFilePath { get; set; }
    }

    /// <summary>
    /// After upload the file , result will return
    /// </summary>
    public class FileResult
    {
        public String fileName { get; set; }
        public String filePath { get; set; }
    }
}
