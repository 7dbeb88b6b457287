/*
 * Generic form of the response envelope in which data has type T.
 */
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Models
{
    public class RequestResponse<T>
    {
        public bool status { get; set; }
        public int errorCode { get; set; }
        public string message { get; set; }
        public T data { get; set; }
        public List<string> errorList { get; set; }
        /// <summary>
        /// Sets status, message and data; errorCode stays 0 and errorList stays null.
        /// </summary>
        public static RequestResponse<T> GetRespnose(bool status, string message, T data)
        {
            return new RequestResponse<T>
            {
                status = status,
                message = message,
                data = data
            };
        }
    }
}
