/*
 * Thief-mode randomizer with the same weighted pick as DropRandomizer, but with weights from
 * PropertiesResolverThief. COIN and SPECIAL are fixed at zero weight, so their slices are empty
 * and they are never drawn. Instance is a separate lazily created singleton that hides the base
 * one.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropRandomizerThief : DropRandomizer
{
    #region Constructors

    private DropRandomizerThief()
        : base()
    {
    }

    /// <summary>
    /// x is not read. The protected base constructor runs first and leaves the dictionaries empty
    /// for this constructor to fill.
    /// </summary>
    private DropRandomizerThief(int x)
    {
        RefreshChances();
        
        for (DropBonusType type = DropBonusType.NOTHING; type < DropBonusType.COUNT; type++)
        {
            defaultEnable.Add(type, true);
            enableBonus.Add(type, true);
        }
    }

    #endregion

    #region Properties
    
    private static DropRandomizerThief instance = null;
    public static new DropRandomizerThief Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DropRandomizerThief(1);
            }
            return instance;
        }
    }

    /// <summary>
    /// Replaces the weight table wholesale, so calling it again picks up changed property values;
    /// the enable flags are not touched.
    /// </summary>
    public void RefreshChances()
    {
        bonusChance = new Dictionary<DropBonusType, float>();
        bonusChance.Add(DropBonusType.NOTHING, (float)PropertiesResolverThief.ValueChanceDropBonusNothing);
        bonusChance.Add(DropBonusType.MAGNET, (float)PropertiesResolverThief.ValueChanceDropBonusMagnet);
        bonusChance.Add(DropBonusType.SHIELD, (float)PropertiesResolverThief.ValueChanceDropBonusShield);
        bonusChance.Add(DropBonusType.HEART, (float)PropertiesResolverThief.ValueChanceDropBonusHeart);
        bonusChance.Add(DropBonusType.COINS_BATCH, (float)PropertiesResolverThief.ValueChanceDropBonusCoins);
        bonusChance.Add(DropBonusType.COIN, 0.0f);
        bonusChance.Add(DropBonusType.SPECIAL, 0.0f);
    }

    #endregion
}
