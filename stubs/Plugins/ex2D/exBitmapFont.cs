// Stand-in for the ex2D sprite plug-in's bitmap font (exBitmapFont): only the type the game names; there is no font data.

public class exBitmapFont : UnityEngine.Object
{
}
