using cyvadex.core.Commands;

namespace cyvadex.core.Data
{
    /// <summary>
    /// What the take-order thread works on: the order, the command that takes it, and whether it
    /// was already tried once.
    /// </summary>
    public class OrderWithPcTakeOrder
    {
        public Order Order { get; set; }
        public PCTakeOrder PcTakeOrder { get; set; }
        public bool IsTried { get; set; }
    }
}
