namespace cyvadex.core.Data
{
    /// <summary>
    /// Keys of the objects the server sends.
    /// </summary>
    public static class JsonCommands
    {
        public static class ST
        {
            public const string PAY = "pay";
            public const string CLIENT_PAY = "client-pay";
            public const string ORDER_PAY = "order-pay";
            public const string CLIENT_PAY_TOTAL = "client-pay-total";
            public const string STAFF_PAY_TOTAL = "staff-pay-total";
            public const string PAY_CLASS = "pay-class";
            public const string UNIT = "unit";
            public const string DEBUG_ORDER_QUEUE_ITEM = "debug-order-queue-item";
        }
    }

    /// <summary>
    /// Name of a reference book as get-reference asks for it.
    /// </summary>
    public class ReferenceType
    {
        public string Name { get; private set; }

        /// <summary> The name get-reference asks for </summary>
        public string SubscribeName
        {
            get { return Name; }
        }

        /// <summary> The key the server sends the reference's objects under: the same name </summary>
        public string ObjectName
        {
            get { return Name; }
        }

        public ReferenceType(string _name)
        {
            Name = _name;
        }
    }
}
