/*
 * Picks a daily reward for days 1 to 5: gold equal to a base price times a random percent, or, on
 * day 5 with a one-in-ten chance, an unbought helmet drawn by weighted RewardChance. The result is
 * an object holding either an int gold amount or an OutfitItem, so callers must check its type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Выбирает тип награды и ее коэффициент в зависимости от дня, в который она выдается
/// </summary>
public static class RewardsChooser
{
    private const int MAX_DAY = 5;

    /// <summary>
    /// Выбирает награду для данного дня
    /// </summary>
    /// <param name="dayNomber">День, за который выдается награда. От 1 до MAX_DAY</param>
    public static object ChooserReward(int dayNomber)
    {
        // Out-of-range days, including 0 and negatives, fall back to day 1.
        if (dayNomber > MAX_DAY || dayNomber < 1)
            dayNomber = 1;

        int minPercent = 0;
        int maxPercent = 0;
        int basePrice = 0;

        switch (dayNomber)
        {
            case 1:
            case 2:
                basePrice = 50;
                break;
            case 3:
            case 4:
                basePrice = 100;
                break;
            case 5:
                basePrice = 500;
                break;
        }

        switch (dayNomber)
        {
            case 1:
                minPercent = 5;
                maxPercent = 15;
                break;
            case 2:
                minPercent = 10;
                maxPercent = 30;
                break;
            case 3:
                minPercent = 10;
                maxPercent = 30;
                break;
            case 4:
                minPercent = 20;
                maxPercent = 50;
                break;
            case 5:
                minPercent = 7;
                maxPercent = 15;
                break;
        }

        // Integer Random.Range excludes the upper bound, hence the +1; for example, day 4 gives
        // 100 times 20..50, so 2000 to 5000 gold.
        int goldCount = basePrice * UnityEngine.Random.Range(minPercent, maxPercent + 1);

        // шлем на 5-й день
        if (dayNomber != 5 || UnityEngine.Random.value < 0.9f)
            return goldCount;

        // Reached only on day 5 when Random.value is at least 0.9, about one time in ten.
        OutfitItem[] items = OutfitManager.GetAllItemsPrefab()[OutfitType.HELMET];
        List<OutfitItem> helmets = new List<OutfitItem>();
        // разные шлемы могут выпадать по разному
        float totalChance = 0.0f;

        foreach (OutfitItem item in items)
        {
            // Eligible helmets are unbought, with a positive RewardChance and a positive gold
            // factor, so a helmet locked by HelmetLockManager (negative factor) is skipped.
            if (!OutfitManager.IsBought(item) &&
                item.RewardChance > 0 &&
                item.outfitAchiveTypeFactor[Array.IndexOf(item.outfitAchiveType, OutfitItemAchieveType.GOLD)] > 0)
            {
                foreach (OutfitItemAchieveType achiveType in item.outfitAchiveType)
                    if (achiveType == OutfitItemAchieveType.GOLD)
                    {
                        helmets.Add(item);
                        totalChance += item.RewardChance;
                        break;
                    }
            }
        }

        if (helmets.Count == 0)
            return goldCount;

        // Weighted draw: with chances 1 and 3, totalChance is 4; a pick of 2.5 passes the range
        // [0,1) and lands in [1,4), returning the second helmet.
        float randomPick = UnityEngine.Random.value * totalChance;

        float range = 0;
        foreach (OutfitItem item in helmets)
        {
            float newRange = item.RewardChance;
            if (randomPick >= range &&
                randomPick < range + newRange)
                return item;

            range += newRange;
        }

        // Covers a pick equal to totalChance, which happens when Random.value returns exactly 1.
        return helmets[helmets.Count - 1];
    }
}
