namespace CYVADEX.ESTControls
{
    /// <summary>
    /// Raised when a choice in a control is finished; _bValidated tells whether the chosen value
    /// passed validation.
    /// </summary>
    public delegate void _EH_ControlChoiceComplete(object _sender, bool _bValidated);
}
