/// <summary> Интерфейс для мертвой овцы. </summary>
public interface ISheepCorpse
{
    /// <summary>
    /// Five lifecycle callbacks with no data; callers are responsible for the order between them.
    /// </summary>
    void Created();

    void Fall();

    void Die();

    void LandGround();

    void StayOnGround();
}
