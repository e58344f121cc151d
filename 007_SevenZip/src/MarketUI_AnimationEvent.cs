/*
 * Relays animation events to the market: the fold event folds the pages and plays the fold sound,
 * and the other events only play sounds.
 */
using UnityEngine;

public class MarketUI_AnimationEvent : MonoBehaviour
{
	[SerializeField]
    private MarketUI_Pages pages;
    [SerializeField]
    private MarketUI_Sounds sounds;

    public void Fold_Animation()
    {
        pages.Fold_Animation();
        sounds.Fold();
    }

    public void Folding_Start()
    {
        sounds.FoldingStart();
    }

    public void Folding_Finish()
    {
        sounds.FoldingFinish();
    }

    public void UnFold_()
    {
        sounds.UnFold();    
    }
}
