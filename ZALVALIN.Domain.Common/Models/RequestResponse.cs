/*
 * Untyped response envelope with a status flag, an error code, a message, a data object and an
 * error list.
 */
using System;
using System.Collections.Generic;

namespace ZALVALIN.Domain.Common.Models
{
    public class RequestResponse
    {
        public bool status { get; set; }
        public int errorCode { get; set; }
        public string message { get; set; }
        public Object data { get; set; }
        public List<string> errorList { get; set; }
        /// <summary>
        /// Sets only status and message; errorCode stays 0, and data and errorList stay null.
        /// </summary>
        public static RequestResponse GetRespnose(bool status,string message)
        {
            return new RequestResponse
            {
                status = status,
                message = message
            };
        }
    }
}
