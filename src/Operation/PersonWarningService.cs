/*
 * Collects person warnings and turns them into messages. AddWarning keeps at most one warning per
 * WarningType and ignores nulls. MakeWarnings runs each warning's check in the order added and
 * keeps only the messages that have text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.BLL.Operation
{
    public class PersonWarningService : IPersonWarningService
    {
        private List<IPersonWarning> warnings;
        public List<IPersonWarning> Warnings
        {
            get
            {
                return warnings;
            }
        }
        public PersonWarningService()
        {
            warnings = new List<IPersonWarning>();
        }

        public void AddWarning(IPersonWarning warning)
        {
            // A duplicate type is dropped rather than replacing the existing one, so the first
            // warning added for a type wins.
            if (warning != null && !warnings.Any(x => x.WarningType == warning.WarningType))
            {
                warnings.Add(warning);
            }
        }

        public System.Collections.Generic.ICollection<WarningMessage> MakeWarnings()
        {
            try
            {
                var result = new List<WarningMessage>();
                foreach (var w in warnings)
                {
                    var msg = w.CheckWarning();
                    if(msg.IsNotEmpty())
                    {
                        result.Add(msg);
                    }
                }
                return result;
            }
            catch(Exception ex)
            {
                // One failing check ends the whole call, so messages already built are discarded
                // and only the wrapped error reaches the caller.
                throw new Exception("Ошибка в методе PersonWarningService.MakeWarnings", ex);
            }
        }
    }// class
}
