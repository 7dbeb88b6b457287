/*
 * Base for admin services that switch to a store's own database. SetStoreDataBase looks up the
 * store's database details through userService and writes the resulting connection string into the
 * injected IDbConfig, so store-scoped work must run after it.
 */
using AutoMapper;
using ZALVALIN.Domain.Common.Entities.Cloud;
using ZALVALIN.Domain.Common.Interfaces;
using ZALVALIN.Domain.Common.Interfaces.Services;
using ZALVALIN.Domain.Web.Interfaces.Services;
using ZALVALIN.Domain.Web.Models;
using System;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Common
{
   public abstract class AdminBaseService : BaseService
    {
       
        private readonly IDbConfig dbConfig;

        protected readonly IUserService userService;
        public AdminBaseService(IDbConfig dbConfig,IUserService userService, IMapper mapper, IHelperService helperService) : base(mapper, helperService)
        {
            this.dbConfig = dbConfig;
            this.userService=userService;
        }

        protected async Task SetStoreDataBase(int storeId)
        {
          DataBaseDetails? database= await userService.GetStoreDatabaseDetails(storeId);

            if (database != null)
            {
                // When no details are found, the existing connection string is left as it was.
                this.dbConfig.dbStoreConnectionString = userService.SetConnectionString(database.DataBaseName);
            }
        }

       
    }
}
