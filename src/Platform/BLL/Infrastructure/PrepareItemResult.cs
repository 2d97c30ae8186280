using System.Collections.Generic;

namespace IS.DaldeNia.Platform.BLL.Infrastructure
{
    /// <summary>
    /// The item prepared for a save, or the errors that stopped it.
    /// </summary>
    public class PrepareItemResult<T>
    {
        public bool IsSuccessPrepare { get; set; }
        public T Item { get; set; }
        public List<string> Errors { get; } = new List<string>();

        public void AddError(string error)
        {
            Errors.Add(error);
        }
    }
}
