/// <summary> Интерфейс слушателя эмоций игрока. </summary>
public interface IPlayerHeadListener
{
    /// <summary>
    /// emotion can be NONE, which clears the current emotion; obj is untyped extra data.
    /// </summary>
    void EmotionEvent(PlayerEmotions emotion, object obj);
}
