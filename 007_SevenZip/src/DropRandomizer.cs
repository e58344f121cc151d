/*
 * Picks a random drop type by weight. Each type has a chance weight and an enabled flag, and
 * callers may disable types with SetEnableBonus. GetRandomBonus sums the weights of enabled types,
 * draws a number in that range, returns the type whose slice holds it, and restores every flag to
 * its default. Instance builds the base randomizer lazily from the public chance fields of
 * DropBonus, so DropBonus must exist first. DropRandomizerThief reuses this logic with its own
 * weights.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DropRandomizer
{

    #region Types

    /// <summary>
    /// COUNT is not a drop type; it bounds the loops over all types and sizes the array in
    /// GetRandomBonus.
    /// </summary>
    public enum DropBonusType
    {
        NOTHING,
        MAGNET,
        SHIELD,
        HEART,
        COIN,
        SPECIAL,
        COINS_BATCH,
        COUNT
    }	
	
    #endregion

    #region Fields

    protected Dictionary<DropBonusType, float> bonusChance = new Dictionary<DropBonusType, float>();
    protected Dictionary<DropBonusType, bool> enableBonus = new Dictionary<DropBonusType, bool>();
    protected Dictionary<DropBonusType, bool> defaultEnable = new Dictionary<DropBonusType, bool>();

    #endregion

    #region Constructors

    /// <summary>
    /// Leaves the dictionaries empty for a subclass to fill.
    /// </summary>
    protected DropRandomizer() {
    }

    /// <summary>
    /// x is not read; the parameter only separates this constructor from the protected one.
    /// </summary>
    private DropRandomizer(int x)
    {
        bonusChance.Add(DropBonusType.NOTHING, DropBonus.Instance.nothingChance);
        bonusChance.Add(DropBonusType.MAGNET, DropBonus.Instance.magnetChance);
        bonusChance.Add(DropBonusType.SHIELD, DropBonus.Instance.shieldChance);
        bonusChance.Add(DropBonusType.HEART, DropBonus.Instance.heartChance);
        bonusChance.Add(DropBonusType.COIN, DropBonus.Instance.coinChance);
        bonusChance.Add(DropBonusType.SPECIAL, DropBonus.Instance.specialChance);
        bonusChance.Add(DropBonusType.COINS_BATCH, DropBonus.Instance.coinsBatchChance);

        for (DropBonusType type = DropBonusType.NOTHING; type < DropBonusType.COUNT; type++)
        {
            defaultEnable.Add(type, true);
            enableBonus.Add(type, true);
        }
    }

    #endregion

    #region Properties

    private static DropRandomizer instance = null;
    public static DropRandomizer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DropRandomizer(0);
            }
            return instance;
        }
    }

    public void SetEnableBonus(DropBonusType bonus, bool enable)
    {
        enableBonus[bonus] = enable;
    }

    public bool GetEnableBonus(DropBonusType bonus)
    {
        return enableBonus[bonus];
    }

    #endregion

    #region Methods
 
    /// <summary>
    /// Example: enabled weights of NOTHING 0.2, MAGNET 0.2 and SHIELD 0.2 give a sum of 0.6, and a
    /// draw of 0.3 falls in [0.2, 0.4), so MAGNET is returned. Outside thief mode COINS_BATCH is
    /// never picked. NOTHING is returned if all weights are zero or the draw lands exactly on the
    /// upper bound.
    /// </summary>
    public DropBonusType GetRandomBonus(bool thiefMode = false)
    {
        float sum = 0;
        
        // collect chances
        int enabledCount = 0;
        DropBonusType[] enabledBonuses = new DropBonusType[(int)DropBonusType.COUNT];
        for (DropBonusType type = DropBonusType.NOTHING; type < DropBonusType.COUNT; type++)
        {
            if (enableBonus[type] == true)
            {   
                // skip batch of coins bonus
                if (!thiefMode && type == DropBonusType.COINS_BATCH)
                {   
                    continue;
                }     
                sum += bonusChance[type];
                enabledBonuses[enabledCount++] = type;
            }
        }
        
        // reset state
        for (DropBonusType type = DropBonusType.NOTHING; type < DropBonusType.COUNT; type++)
        {
            // Flags are restored before drawing, so a SetEnableBonus(false) affects only this one
            // pick.
            enableBonus[type] = defaultEnable[type];
        }

        float chance = UnityEngine.Random.Range(0.0f, sum);
        sum = 0;
        for (int i = 0; i < enabledCount; i++)
        {
            if (chance >= sum && chance < sum + bonusChance[enabledBonuses[i]])
            {
                return enabledBonuses[i];
            }
            sum += bonusChance[enabledBonuses[i]];
        }
        return DropBonusType.NOTHING;
    }

    #endregion

}
