/// <summary>
/// Preset popup button templates, Escape first, ending with Buy, BuyIt and TryOn.
/// </summary>
public enum PopupButtonTamplate
{
    Escape,

    Yes,

    No,

    Share,

    Cancel,

    Next,

    OK,

    TryAgain,

    Sweet,

    Download,

    UpdateNow,

    Reconnect,

    Skip,

    Buy,

    BuyIt,

    TryOn
}
