using UnityEngine;

/// <summary>
/// Менеджер блокировки шлема. <br />
/// Можно конечно было дажить что-то с помощью ForceBuyOperation,
/// но пришлось бы вставлять или скрипт, или вызов менеджера в префабы.
/// Наименее трудоемкий метод – не трогать префабы, но заменить прайсы в OutfitManager
/// </summary>
public static class HelmetLockManager
{
    /// <summary>
    /// Открывает шлем. Если он заблокирован – делает его обычным.
    /// </summary>
    /// <param name="helmet">Шлем</param>
    public static void OpenHelmet(OutfitItem helmet)
    {
        // Same as the path overload, for an item already in hand.
        SetPrice(helmet, false);
    }

    /// <summary>
    /// Делает шлем заблокированным
    /// </summary>
    /// <param name="helmet">Шлем</param>
    public static void LockHelmet(OutfitItem helmet)
    {
        SetPrice(helmet, true);
    }

    /// <summary>
    /// Открывает шлем. Если он заблокирован – делает его обычным.
    /// </summary>
    /// <param name="helmetPath">Путь к префабу шлема.
    /// <example>Пример: путь к шлему "HelmetOBL5" - PlayerArmor/Helmet/HelmetOBL5</example>
    /// </param>
    public static void OpenHelmet(string helmetPath)
    {
        // An unknown path yields whatever OutfitManager returns; a null item is ignored by
        // SetPrice.
        OutfitItem helmet = GetItemByPath(helmetPath);
        SetPrice(helmet, false);
    }

    /// <summary>
    /// Делает шлем заблокированным
    /// </summary>
    /// <param name="helmetPath">Путь к префабу шлема.
    /// <example>Пример: путь к шлему "HelmetOBL5" - PlayerArmor/Helmet/HelmetOBL5</example>
    /// </param>
    public static void LockHelmet(string helmetPath)
    {
        OutfitItem helmet = GetItemByPath(helmetPath);
        SetPrice(helmet, true);
    }

    /// <summary>
    /// Получить OutfitItem с данным путем
    /// </summary>
    /// <param name="path">Путь к префабу OutfitItem.
    /// <example>Пример: путь к шлему "HelmetSanta" - PlayerArmor/Helmet/HelmetSanta</example>
    /// </param>
    private static OutfitItem GetItemByPath(string path)
    {
        return OutfitManager.GetItemByPath(path);
    }

    /// <summary>
    /// Устанавливает цену шлему.
    /// </summary>
    /// <param name="item">Шлем</param>
    /// <param name="negative">Если true, то цена будет меньше 0</param>
    private static void SetPrice(OutfitItem item, bool negative)
    {
        // Null item or missing arrays leave the price untouched. The loop indexes outfitAchiveType
        // by the length of outfitAchiveTypeFactor, so both arrays must be parallel and
        // outfitAchiveType at least as long.
        if (item == null || item.outfitAchiveType == null || item.outfitAchiveTypeFactor == null)
            return;

        // Only the first GOLD entry changes sign; other currencies keep their prices.
        int indexOfGold = -1;
        for (int i = 0; i < item.outfitAchiveTypeFactor.Length; ++i)
        {
            if (item.outfitAchiveType[i] == OutfitItemAchieveType.GOLD)
            {
                indexOfGold = i;
                break;
            }
        }

        // Lock state is the sign of the gold factor, so locking twice or opening twice gives the
        // same result. An item without a GOLD entry is left unchanged.
        if (indexOfGold >= 0 && indexOfGold < item.outfitAchiveType.Length)
        {
            // A negative gold price marks the helmet as locked, e.g. 300 becomes -300 and opening
            // restores 300.
            if (negative)
                item.outfitAchiveTypeFactor[indexOfGold] = -MathUtil.Abs(item.outfitAchiveTypeFactor[indexOfGold]);
            else
                item.outfitAchiveTypeFactor[indexOfGold] = MathUtil.Abs(item.outfitAchiveTypeFactor[indexOfGold]);
        }
    }
}
