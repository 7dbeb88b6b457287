namespace ZALVALIN.Domain.Common.Models
{
    /// <summary>
    /// To Generate Reset Link /OTP
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Members start at 1, so 0 names no template.
        /// </summary>
        ActivateAccount = 1,
        ResetPassword = 2,
        UpdateEmail = 3,
        UpdatePhone = 4,
        SaleReport = 5
    }
}
