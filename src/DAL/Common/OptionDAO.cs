using System.Linq;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Common
{
    public class OptionDAO : AbstractDAO<Option>
    {
        public OptionDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// The inspectorate's option of that type, or null when it has none.
        /// </summary>
        public Option Get(long inspectorate_Id, long optionType_Id)
        {
            return Set.FirstOrDefault(x => x.Inspectorate_Id == inspectorate_Id && x.OptionType_Id == optionType_Id);
        }
    }
}
