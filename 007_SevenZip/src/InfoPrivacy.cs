/// <summary>
/// A link button with a 6 by 1.7 hit box centred on it.
/// </summary>
public class InfoPrivacy : InfoButton {
    protected override void Awake() {
        URL = "http://studio.example/privacy_policy";
        offset_x = (ph = 6f) / -2f;
        offset_y = (height = 1.7f) / -2f;
    }
}
