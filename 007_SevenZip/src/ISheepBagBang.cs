/// <summary>
/// Sheep bag contract: begin falling and handle landing on the ground.
/// </summary>
public interface ISheepBagBang
{
    void StartFall();

    void LandGround();
}
