/*
 * Holds one store's profile, setup state and links to its owner, lookup values, access rows,
 * modules, discounts and taxes, as an Entity Framework–style entity. Attributes decide what is
 * stored and what is serialized. JsonIgnore with IgnoreDataMember keeps flags, database details,
 * owner ids and navigations out of both JSON and data-contract output. NotMapped keeps two
 * inherited members out of the table mapping. The two Equals overrides compare the same sixteen
 * profile fields. The second one also reports each differing field as a (name, this value, other
 * value) tuple.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace ZALVALIN.Domain.Common.Entities.Cloud
{
    public class Store : EntityBaseCloud<Store>
    {
        public Store()
        {
        }

        public string name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        public string WebsiteAddress { get; set; }
        /// <summary>
        /// This flag and the setup, audit and database fields below it are hidden from both
        /// serializers but still map to columns, because none of them is marked NotMapped.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public bool? isDataImported { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public string CreatedMode { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public bool? isStoreProfileCompleted { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public bool? isQuickSetup { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public bool? isQuickSetupSkipped { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public DateTime? lastUpdatedOn { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public int? lastUpdatedBy { get; set; }
        /// <summary>
        /// Each nullable lookup id here (CategoryId, CuisineId, IndrustryId, StyleId) is
        /// serialized, while its navigation is hidden, so serialized output carries only the id.
        /// </summary>
        public int? CategoryId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Category Category { get; set; }
        public int? CuisineId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Cuisine Cuisine { get; set; }
        public int? IndrustryId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Indrustry Indrustry { get; set; }
        public int? StyleId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public virtual Style Style { get; set; }
        /// <summary>
        /// Non-nullable foreign key named by the ForeignKey attribute on the User override below,
        /// so every stored store needs an owning user id.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public int userId { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("userId")]
        public override User User { get; set; }
        /// <summary>
        /// Starts as an empty HashSet so callers can add access rows to a new store without a null
        /// check; StoreModules and StoreModuleStations below do the same.
        /// </summary>
        public virtual ICollection<UserStoreAccess> UserStoreAccesses { get; set; } = new HashSet<UserStoreAccess>();
        public TimeSpan? openTime { get; set; }
        public TimeSpan? closeTime { get; set; }
        public string about { get; set; }
        public string logo { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public string dbName { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public bool? isDbCreated { get; set; }
        [JsonIgnore]
        [IgnoreDataMember]
        public DateTime? dbCreateDate { get; set; }
        /// <summary>
        /// NotMapped on these overrides keeps the inherited CreatedBy and UpdatedByUser off this
        /// entity's table mapping, although they still exist on the object.
        /// </summary>
        [NotMapped]
        public override int? CreatedBy { get; set; }
        [NotMapped]
        [JsonIgnore]
        [IgnoreDataMember]
        public override User UpdatedByUser { get; set; }

        /// <summary>
        /// These two collections have no initializer, so they are null on a new instance until they
        /// are assigned or loaded.
        /// </summary>
        public virtual ICollection<StoreDiscount> StoreDiscounts { get; set; }
        public virtual ICollection<StoreTax> StoreTaxes { get; set; }

        public virtual ICollection<StoreModule> StoreModules { get; set; } = new HashSet<StoreModule>();
        public virtual ICollection<StoreModuleStation> StoreModuleStations { get; set; } = new HashSet<StoreModuleStation>();

        /// <summary>
        /// Compares only profile fields and lookup ids by value; Id, owner, setup flags, database
        /// fields and collections are ignored. With a null other every right-hand side is null, so
        /// the result is true only when all sixteen fields on this store are null.
        /// </summary>
        public override bool Equals(Store other)
        {
            return this.name == other?.name
                && this.Address == other?.Address
                && this.City == other?.City
                && this.State == other?.State
                && this.PostalCode == other?.PostalCode
                && this.EmailAddress == other?.EmailAddress
                && this.Phone == other?.Phone
                && this.WebsiteAddress == other?.WebsiteAddress
                && this.openTime == other?.openTime
                && this.closeTime == other?.closeTime
                && this.about == other?.about
                && this.logo == other?.logo
                && this.IndrustryId == other?.IndrustryId
                && this.CategoryId == other?.CategoryId
                && this.CuisineId == other?.CuisineId
                && this.StyleId == other?.StyleId;
        }

        /// <summary>
        /// Returns true with differece left null when the stores match. A null other yields the
        /// single ("Record", "Removed", "Removed") entry. Otherwise it returns false with one tuple
        /// per differing field, and because the checks cover exactly the fields Equals compares,
        /// that list is never empty.
        /// </summary>
        public override bool Equals(Store other, out List<Tuple<string, string, string>> differece)
        {
            differece = null;
            if (other == null)
            {
                differece = new List<Tuple<string, string, string>>();
                differece.Add(new Tuple<string, string, string>("Record", "Removed", "Removed"));
                return false;
            }
            else if (!this.Equals(other))
            {
                differece = new List<Tuple<string, string, string>>();
                if (this.name != other?.name)
                {
                    differece.Add(new Tuple<string, string, string>("name",
                    this.name, other?.name));
                }
                if (this.Address != other?.Address)
                {
                    differece.Add(new Tuple<string, string, string>("Address",
                        this.Address, other?.Address));
                }
                if (this.City != other?.City)
                {
                    differece.Add(new Tuple<string, string, string>("City",
                        this.City, other?.City));
                }
                if (this.State != other?.State)
                {
                    differece.Add(new Tuple<string, string, string>("State",
                        this.State, other?.State));
                }
                if (this.PostalCode != other?.PostalCode)
                {
                    differece.Add(new Tuple<string, string, string>("PostalCode",
                        this.PostalCode, other?.PostalCode));
                }
                if (this.EmailAddress != other?.EmailAddress)
                {
                    differece.Add(new Tuple<string, string, string>("EmailAddress",
                        this.EmailAddress, other?.EmailAddress));
                }
                if (this.Phone != other?.Phone)
                {
                    differece.Add(new Tuple<string, string, string>("Phone",
                        this.Phone, other?.Phone));
                }
                if (this.WebsiteAddress != other?.WebsiteAddress)
                {
                    differece.Add(new Tuple<string, string, string>("WebsiteAddress",
                        this.WebsiteAddress, other?.WebsiteAddress));
                }
                // Nullable ToString gives an empty string when there is no value, so a null
                // openTime against 8:30 produces ("openTime", "", "08:30:00").
                if (this.openTime != other?.openTime)
                {
                    differece.Add(new Tuple<string, string, string>("openTime",
                        this.openTime.ToString(), other?.openTime.ToString()));
                }
                if (this.closeTime != other?.closeTime)
                {
                    differece.Add(new Tuple<string, string, string>("closeTime",
                        this.closeTime.ToString(), other?.closeTime.ToString()));
                }
                // The ids compare as int?, so IndrustryId 4 against null is a difference, reported
                // as ("IndrustryId", "4", "").
                if (this.IndrustryId != other.IndrustryId)
                {
                    differece.Add(new Tuple<string, string, string>("IndrustryId",
                        this.IndrustryId.ToString(), other?.IndrustryId.ToString()));
                }
                if (this.CategoryId != other.CategoryId)
                {
                    differece.Add(new Tuple<string, string, string>("CategoryId",
                        this.CategoryId.ToString(), other?.CategoryId.ToString()));
                }
                if (this.CuisineId != other.CuisineId)
                {
                    differece.Add(new Tuple<string, string, string>("CuisineId",
                        this.CuisineId.ToString(), other?.CuisineId.ToString()));
                }
                if (this.StyleId != other.StyleId)
                {
                    differece.Add(new Tuple<string, string, string>("StyleId",
                        this.StyleId.ToString(), other?.StyleId.ToString()));
                }
                // about and logo are reported after the ids, so the tuple order differs from the
                // order in which Equals compares the fields.
                if (this.about != other?.about)
                {
                    differece.Add(new Tuple<string, string, string>("about",
                        this.about, other?.about));
                }
                if (this.logo != other?.logo)
                {
                    differece.Add(new Tuple<string, string, string>("logo",
                        this.logo, other?.logo));
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// XOR of the Id hash and the name hash, with a null name contributing 0.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode() ^ (this.name?.GetHashCode() ?? 0);
        }
    }
}
