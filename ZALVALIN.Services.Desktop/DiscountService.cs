/*
 * Reads the discounts a staff member may apply at the current time of day, and merges discount and
 * discount-access rows received during sync into the store database. GetOrderDiscount and
 * GetItemDiscount look up the staff record through the account service, fetch access-level rows
 * for that staff level, and pass them to GetDiscount, which keeps only the linked discounts whose
 * time window covers now. The sync methods either update a stored row field by field or add new
 * rows with locally numbered ids. AddDiscountAccessOnSync relies on GetIdOnSync to point each new
 * access row either at a discount already stored or at one in the list just added.
 */
using ZALVALIN.Domain.Common;
using ZALVALIN.Domain.Common.Entities.Desktop;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Interfaces;
using ZALVALIN.Domain.Desktop.Interfaces.Services;
using ZALVALIN.Domain.Desktop.Specification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Desktop
{
    public class DiscountService : IDiscountService
    {
        private readonly IUnitOfWorkDesktop unitOfWork;
        private readonly IAccountService accountService;

        public DiscountService(IUnitOfWorkDesktop unitOfWork, IAccountService accountService)
        {
            this.unitOfWork = unitOfWork;
            this.accountService = accountService;
        }

        /// <summary>
        /// Returns an empty list, never null, when no staff record is found for the id. Otherwise
        /// access rows are selected with the staff LevelId and the second argument 1, where
        /// GetItemDiscount passes 2.
        /// </summary>
        public async Task<List<Discount>> GetOrderDiscount(int staffAccessId)
        {
            StaffAccess staff = await accountService.GetStaffDetails(staffAccessId);
            List<Discount> listDiscount = new List<Discount>();
            if(staff != null)
            {
                ISpecification<DiscountAccessLevel> spec = new DiscountAccessLevelSpecification(staff.LevelId, 1);
                List<DiscountAccessLevel> listAccessLevel = await unitOfWork.discountAccessLevelRepository.Find(spec);
                listDiscount = GetDiscount(listAccessLevel);
            }
            return listDiscount;
        }

        public async Task<List<Discount>> GetItemDiscount(int staffAccessId)
        {
            StaffAccess staff = await accountService.GetStaffDetails(staffAccessId);
            List<Discount> listDiscount = new List<Discount>();
            if (staff != null)
            {
                ISpecification<DiscountAccessLevel> spec = new DiscountAccessLevelSpecification(staff.LevelId, 2);
                List<DiscountAccessLevel> listAccessLevel = await unitOfWork.discountAccessLevelRepository.Find(spec);
                listDiscount = GetDiscount(listAccessLevel);
            }
            return listDiscount;
        }

        /// <summary>
        /// Only the time of day from the local clock is compared, so a discount with StartTime
        /// 09:00 and EndTime 17:00 is returned at 12:30 on any date, while one whose StartTime is
        /// later than its EndTime matches no time at all. Rows without a linked StoreDiscount are
        /// dropped, and two rows linked to the same discount add it twice.
        /// </summary>
        private List<Discount> GetDiscount(List<DiscountAccessLevel> listAccessLevel)
        {
            List<Discount> listDiscount = new List<Discount>();
            if(listAccessLevel != null && listAccessLevel.Count > 0)
            {
                var currentTime = DateTime.Now.TimeOfDay;
                List<DiscountAccessLevel> listFiltered = listAccessLevel.Where(x => x.StoreDiscount != null && x.StoreDiscount.StartTime <= currentTime && x.StoreDiscount.EndTime >= currentTime).ToList();
                if(listFiltered != null && listFiltered.Count > 0)
                {
                    foreach(DiscountAccessLevel item in listFiltered)
                    {
                        if(item.StoreDiscount != null)
                        { 
                            listDiscount.Add(item.StoreDiscount);
                        }
                    }
                }
            }
            
            return listDiscount;
        }

        public Task<Discount> GetBySyncId(int id)
        {
            ISpecification<Discount> spec = new DiscountSpecification(id);
            return unitOfWork.discountRepository.FirstOrDefault(spec);
        }


        /// <summary>
        /// Looks up the stored row by item.Id and copies Name, Rate, StartTime, EndTime, IsActive
        /// and Description onto it, leaving every other stored field unchanged. A null item, or one
        /// with no stored match, is ignored.
        /// </summary>
        public async Task UpdateOnSync(Discount item)
        {
            if (item != null)
            {
                Discount existigItem = await GetBySyncId(item.Id);
                if (existigItem != null)
                {
                    if (existigItem.Name != item.Name)
                    {
                        existigItem.Name = item.Name;
                    }
                    if (existigItem.Rate != item.Rate)
                    {
                        existigItem.Rate = item.Rate;
                    }
                    if (existigItem.StartTime != item.StartTime)
                    {
                        existigItem.StartTime = item.StartTime;
                    }
                    if (existigItem.EndTime != item.EndTime)
                    {
                        existigItem.EndTime = item.EndTime;
                    }
                    if (existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }
                    if (existigItem.Description != item.Description)
                    {
                        existigItem.Description = item.Description;
                    }
                    
                    unitOfWork.discountRepository.Update(existigItem);
                }
            }
        }

        /// <summary>
        /// Numbers the new discounts after the largest stored Id and overwrites whatever Id they
        /// carried. With a largest Id of 12, three items get 13, 14 and 15; when Max yields null
        /// the items get 1, 2 and 3. The same list objects are returned, so their new ids can be
        /// handed to AddDiscountAccessOnSync as listNew.
        /// </summary>
        public async Task<List<Discount>> AddOnSync(List<Discount> item)
        {
            if (item.Count > 0)
            {
                int MaxId = await unitOfWork.discountRepository.Max(x => x.Id) ?? 0;
                item.ForEach(x => 
                {
                    MaxId = MaxId + 1;
                    x.Id = MaxId;
                });
                await unitOfWork.discountRepository.AddRange(item);
            }
            return item;
        }

        /// <summary>
        /// Matches on the pair of discount id and level id and returns the first such row, or null
        /// if there is none.
        /// </summary>
        public Task<DiscountAccessLevel> GetDiscountAccessLevelBySyncId(int discountId, int accessId)
        {
            ISpecification<DiscountAccessLevel> spec = new BaseSpecifcation<DiscountAccessLevel>(x => x.DiscountId == discountId && x.LevelId == accessId);

            return unitOfWork.discountAccessLevelRepository.FirstOrDefault(spec);
        }

        /// <summary>
        /// Only IsActive is copied from the incoming row. The stored row is found by its DiscountId
        /// and LevelId pair rather than by Id, so an incoming Id plays no part.
        /// </summary>
        public async Task UpdateDiscountAccessOnSync(DiscountAccessLevel item)
        {
            if (item != null)
            {
                DiscountAccessLevel existigItem = await GetDiscountAccessLevelBySyncId(item.DiscountId, item.LevelId);
                if (existigItem != null)
                {
                    if (existigItem.IsActive != item.IsActive)
                    {
                        existigItem.IsActive = item.IsActive;
                    }                    
                    unitOfWork.discountAccessLevelRepository.Update(existigItem);
                }
            }
        }

        /// <summary>
        /// Ids are numbered after the largest stored access-level Id, as in AddOnSync. Each row's
        /// DiscountId is then replaced by the store's id for its discount before all rows are added
        /// in one AddRange call, and a row whose discount cannot be found gets DiscountId 0.
        /// </summary>
        public async Task AddDiscountAccessOnSync(List<DiscountAccessLevel> item, List<Discount> listNew)
        {
            if (item.Count > 0)
            {
                int MaxId = await unitOfWork.discountAccessLevelRepository.Max(x => x.Id) ?? 0;
                for(var ctr = 0; ctr < item.Count; ctr++)
                {
                    MaxId += 1;
                    item[ctr].Id = MaxId;
                    item[ctr].DiscountId = await GetIdOnSync(item[ctr].DiscountId, item[ctr].DiscountSyncId, listNew);
                }
                await unitOfWork.discountAccessLevelRepository.AddRange(item);
            }
        }

        /// <summary>
        /// First tries Id as a stored discount; failing that, it takes the first discount in
        /// listNew with the same SyncId, and it returns 0 when neither exists. For example, for a
        /// row carrying DiscountId 9 and SyncId dsc-one with no stored discount for 9, the result
        /// is the Id that AddOnSync gave the new dsc-one discount.
        /// </summary>
        public async Task<int> GetIdOnSync(int Id, string syncId, List<Discount> listNew)
        {
            Discount discount = await GetBySyncId(Id);
            int discountId = 0;
            if(discount != null)
            {
                discountId = discount.Id;
            }
            else
            {
                discount = listNew.Where(x => x.SyncId == syncId).FirstOrDefault();
                if(discount != null)
                {
                    discountId = discount.Id;
                }
            }
            return discountId;
        }
    }
}
