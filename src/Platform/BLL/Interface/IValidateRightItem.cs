using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.BLL.Interface
{
    public interface IValidateRightItem
    {
        /// <summary>
        /// True when the user may run the action on an item.
        /// </summary>
        bool Validate(List<UserRights> userRights, ExecuteType executeType);
    }
}
