using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.BLL.Validate
{
    /// <summary>
    /// Reading is open to all; changes only for a user whose rights are held in the main
    /// inspectorate.
    /// </summary>
    public class OnlyMainInspectorateValidateRightItem : IValidateRightItem
    {
        public bool Validate(List<UserRights> userRights, ExecuteType executeType)
        {
            return executeType == ExecuteType.View || userRights.Any(x => x.Inspectorate != null && x.Inspectorate.IsMain);
        }
    }
}
