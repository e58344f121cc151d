/// <summary>
/// A link button 4 wide, centred, and 0.8 high from 0.3 below.
/// </summary>
public class InfoZalrivik : InfoButton {
    protected override void Awake() {
        URL = "http://www.partner.example/";
        offset_x = (ph = 4f) / -2f;
        height = 0.8f;
        offset_y = -0.3f;
    }
}
