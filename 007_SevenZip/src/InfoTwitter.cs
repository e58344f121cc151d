/// <summary>
/// A link button with a 4 by 1.7 hit box centred on it.
/// </summary>
public class InfoTwitter : InfoButton {
    protected override void Awake() {
        URL = "https://mobile.twitter.com/ExampleStudio";
        offset_x = (ph = 4f) / -2f;
        offset_y = (height = 1.7f) / -2f;
    }
}
