/*
 * Accumulates the distance run while this component is active and reports it to achievements on
 * Deactivate. Initialize snapshots the run meter, and each Update adds the change since the
 * previous frame.
 */
using UnityEngine;

public class Cmp_SheepRiderMetersCounter : ComponentBase {
    private const string ACHIEVEMENT_SHEEP_RIDER_250_M = "YOUR_ACHIEVEMENT_ID_SHEEP_RIDER_250_M";
    private const string ACHIEVEMENT_SHEEP_RIDER_AMOUNT_OF_METERS = "YOUR_ACHIEVEMENT_ID_SHEEP_RIDER_AMOUNT_OF_METERS";

    private float lastAddedMeters;
    private float totalMetersRow;

    public override void Initialize(bool firstInit)
    {
        lastAddedMeters =  GameInfo.GetInstance().GetRun();
        totalMetersRow = 0;
    }

    public override void Deactivate()
    {
        if(totalMetersRow >= 250)
        {
            AchievementsListener.AddProgress(ACHIEVEMENT_SHEEP_RIDER_250_M , 100d);
        }
        // Reaching 250 m in one stretch grants full progress to the first achievement. The second
        // gets meters / 100, so a 1250 m stretch adds 12.5.
        AchievementsListener.AddProgress(ACHIEVEMENT_SHEEP_RIDER_AMOUNT_OF_METERS , totalMetersRow * 100d / 10000d);
        totalMetersRow = 0;
    }

    void Update()
    {
        var currRun = GameInfo.GetInstance().GetRun();
        var delta_run = currRun - lastAddedMeters;
        totalMetersRow += delta_run;
        lastAddedMeters = currRun;
    }
}
