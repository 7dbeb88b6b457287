/*
 * Pairs an uploaded ASP.NET Core form file with a string id.
 */
using Microsoft.AspNetCore.Http;
namespace ZALVALIN.Domain.Common.Models
{
    public class FileModel
    {
        public string id { get; set; }
        public IFormFile file { get; set; }

    }
}
