namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Отображение элементов списка
    /// </summary>
    public enum _ET_BralaFenViewType
    {
        /// <summary>
        /// Стандартное
        /// </summary>
        Standart = 0,

        /// <summary>
        /// Как текстокове телефона
        /// </summary>
        AsTextBox = 1
    }

    /// <summary>
    /// Values 0 to 3 are ordered by how much frame is drawn; InnerFrameWithToolStrip also leaves
    /// room for a tool strip.
    /// </summary>
    public enum FrameStyle
    {
        None = 0,

        OuterFrame = 1,

        InnerFrame = 2,

        InnerFrameWithToolStrip = 3,
    }

    /// <summary>
    /// Default is 0, so a control with no skin set uses Default.
    /// </summary>
    public enum _ET_SkinStyle
    {
        Default,
        Day,
        Night
    }
}
