namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Lets a control be switched among the Default, Day and Night skins.
    /// </summary>
    public interface _I_Controls
    {
        _ET_SkinStyle SkinStyle { get; set; }
    }
}
