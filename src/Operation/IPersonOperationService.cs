/*
 * Returns the warning messages found for a person, given their id.
 */
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
  public  interface IPersonOperationService
  {
      ICollection<WarningMessage> CheckWarnings(long person_Id);
  }
}
