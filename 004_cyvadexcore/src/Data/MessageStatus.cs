using cyvadex.core.Enums;

namespace cyvadex.core.Data
{
    /// <summary>
    /// A message status as the server writes it: the number of the EnumMessageStatus value.
    /// </summary>
    public class MessageStatus
    {
        public EnumMessageStatus EnumMessageStatus { get; set; }

        public string Id
        {
            get { return ((int)EnumMessageStatus).ToString(); }
            set
            {
                int i;
                EnumMessageStatus = int.TryParse(value, out i) ? (EnumMessageStatus)i : EnumMessageStatus.None;
            }
        }
    }
}
