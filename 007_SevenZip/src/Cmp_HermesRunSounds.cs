/*
 * Plays pursuer sounds. It registers as a static listener on first init, resolves the sound folder
 * indices into static fields once, and plays a win sound on Beaten and a hit sound on SheepHit.
 */
using UnityEngine;

public class Cmp_HermesRunSounds : ComponentBase, IGermesListener
{
    private const string START_LAST_RUN = "Hero/Hermes/LastRun";
    private const string START_LAST_RUN_REPLIC = "Hero/HermesRun";
    private const string WIN_SOUNDS = "Hermes/Win";
    private const string SHEEPHIT = "Hermes/PerseyHit";

    /// <summary>
    /// -2 means not yet resolved. The fields are static, so every instance shares the indices
    /// resolved by the first one.
    /// </summary>
    private static int startLastRunIndex = -2;
    private static int startLastRunRplIndex = -2;
    private static int winSoundIndex = -2;
    private static int perseyHitIndex = -2;

    /// <summary>
    /// Only Beaten and SheepHit play anything. Beaten also sets the source volume to 1 after
    /// starting the sound.
    /// </summary>
    public void GermesEvent(GermesState germesState, object obj)
    {
        switch (germesState)
        {
            case GermesState.FlyAway:
                break;

            case GermesState.CatchFly:
                break;

            case GermesState.Beaten:
                SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hermes, winSoundIndex, QueueType.NotEnqueueForce);
                HermesSourcesStorage.Instance.Hermes.volume = 1.0f;
                break;

            case GermesState.SheepHit:
                SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hermes, perseyHitIndex, QueueType.NotEnqueueForce);
                break;
        }
    }

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            Cmp_GermesControl.AddListener(this);

            if (startLastRunIndex == -2)
            {
                startLastRunIndex = SoundsManager.Instance.GetFolderIndex(START_LAST_RUN);
            }

            if (winSoundIndex == -2)
            {
                winSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(WIN_SOUNDS);
            }

            if (startLastRunRplIndex == -2)
            {
                startLastRunRplIndex = SoundsPlayer.Instance.GetFoldexIndex(START_LAST_RUN_REPLIC);
            }

            if (perseyHitIndex == -2) {
                perseyHitIndex = SoundsPlayer.Instance.GetFoldexIndex(SHEEPHIT);
            }
        }
    }

    /// <summary>
    /// Plays the LastRun clip and then the HermesRun reply on the player reply source. If no
    /// instance has initialized yet, both indices are still -2.
    /// </summary>
    public static void PlayCatchHermesReplic()
    {
        SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, startLastRunIndex, QueueType.Enqueue);
        PlayerSourcesStorage.Instance.AudioSourceReplic.volume = 1f;
        SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, startLastRunRplIndex, QueueType.Enqueue);
    }
}
