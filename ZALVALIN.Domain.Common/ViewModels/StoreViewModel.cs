/*
 * Store profile with its address and contact details, open and close times, and industry,
 * category, cuisine and style, each as an id and a name. It also carries a logo, setup mode and
 * date, about text, an active flag, and a first and last name.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.ViewModels
{
    public class StoreViewModel
    {
        /// <summary>
        /// Hidden from System.Text.Json and data contract output, so clients see only the string
        /// StoreId.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public int Id { get; set; }
        public string StoreId { get; set; }
        public string name { get; set; }
       
        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public string WebsiteAddress { get; set; }

        /// <summary>
        /// Both times may be null, and nothing here checks the close time against the open time.
        /// </summary>
        public TimeSpan? openTime { get; set; }
        public TimeSpan? closeTime { get; set; }

        public int? indrustryId { get; set; }
        public string indrustry { get; set; }

        public int? categoryId { get; set; }
        public string category { get; set; }

        public int? cuisineId { get; set; }
        public string cuisine { get; set; }

        public int? styleId { get; set; }
        public string style { get; set; }

        public string logo { get; set; }

        public string SetupMode { get; set; }
        public DateTime SetupDate { get; set; }

        public string about { get; set; }
        public bool isActive { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}
