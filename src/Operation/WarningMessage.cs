/*
 * Holds one warning's type, fixed at construction, and its text. A message whose text is null or
 * empty counts as empty, and PersonWarningService drops such messages.
 */
using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.BLL.Operation
{
    public class WarningMessage
    {
        private PersonWarningType _warningType;
        public WarningMessage(PersonWarningType warningType)
        {
            _warningType = warningType;
        }

        public PersonWarningType WarningType
        {
            get
            {
                return _warningType;
            }
        }
        public string Message { get; set; }

        public bool IsNotEmpty()
        {
            return !string.IsNullOrEmpty(Message);
        }
    }
}
