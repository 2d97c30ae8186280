/*
 * Contract for registering warning checks and producing a collection of warning messages.
 */
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public interface IPersonWarningService
    {
        ICollection<WarningMessage> MakeWarnings();
        void AddWarning(IPersonWarning personWarning);
    }
}
