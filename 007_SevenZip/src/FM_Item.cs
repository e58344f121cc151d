using System;
using UnityEngine;

/// <summary>
/// Предмет магазина
/// </summary>
public class FM_Item : MonoBehaviour
{
#region Enumerators
  /// <summary>
  /// Типы доступных бонусов
  /// </summary>
  public enum MarketItemType
  {
    QUICK_START,
    EXTRA_LIFE,
    MAGNET,
    MONEY_DOUBLER,
    MONEY_PACK,
  }
  /// <summary>
  /// Типы цен
  /// </summary>
  public enum PriceType
  {
    GAME_GOLD,
    REAL_MONEY
  }
#endregion
#region Yundaime_SE
  /// <summary>
  /// Тип бонуса
  /// </summary>
  [SerializeField]
  public MarketItemType itemType;
  /// <summary>
  /// Тип цены
  /// </summary>
  [SerializeField]
  public PriceType priceType;
  /// <summary>
  /// Кол-во метров
  /// </summary>
  [SerializeField]
  public int count;
  /// <summary>
  /// Цена
  /// </summary>
  [SerializeField]
  public int price;
  /// <summary>
  /// Этот объект не растворяется бесследно после 1-го использования
  /// </summary>
  [SerializeField]
  public bool constant;
  /// <summary>
  /// Предметы, покупка которых блокирует покупку этого
  /// </summary>
  [SerializeField]
  public FM_Item[] blockPurchase;
  /// <summary>
  /// Ссылка на объёкт магазина
  /// </summary>
  [SerializeField]
  public AppStoreItem appStoreInfo;
  /// <summary>
  /// Можно ли купить больше 1-го раза
  /// </summary>
  [SerializeField]
  public bool canBuyMoreThanOne = true;
  /// <summary>
  /// Максимально возможное кол-во 
  /// </summary>
  [SerializeField]
  public int maximumPurchase = 99;
  /// <summary>
  /// Название предмета
  /// </summary>
  [SerializeField]
  public string itemName = "Noname";
  /// <summary>
  /// Описание предмета
  /// </summary>
  [SerializeField]
  public string itemDesc = "Nodesc";
  /// <summary>
  /// Папка спрайтов
  /// </summary>
  [SerializeField]
  public string visualPath = String.Empty;
  /// <summary>
  /// Префикс
  /// </summary>
  [SerializeField]
  public string keyTag = String.Empty;
#endregion
#region Свойства
  /// <summary>
  /// Внутреняя звуковая переменная
  /// </summary>
  private static MarketUI_Sounds sounds = null;
  /// <summary>
  /// Заголовок предмета
  /// </summary>
  public string Title {
    get {
      // The app store title and description take priority over local text once a store entry is
      // linked.
      return (appStoreInfo == null) ? itemName : appStoreInfo.title;
    }
  }
  /// <summary>
  /// Описание предмета
  /// </summary>
  public string Description {
    get {
      return (appStoreInfo == null) ? itemDesc : appStoreInfo.description;
    }
  }

  private string FormattedPrice()
  {
    // "..." is passed through unchanged, which appears to mean the store price is not loaded yet.
    string p = appStoreInfo.formattedPrice;
    if(p == "..."){
      return p;
    }

    p = appStoreInfo.price;
    // Removes a "00" cents part that does not follow a separator. For example "1200$" becomes
    // "12$".
    if(p.Length > 3){
      string d = p.Substring(p.Length - 4, 3);
      if(d[0] != '.' && d[0] != ',' && d[1] == '0' && d[2] == '0'){
        p = p.Remove(p.Length - 4, 3);
      }
    }
    return p;
  }
  /// <summary>
  /// Цена предмета
  /// </summary>
  public string Price {
    get {
      return (appStoreInfo == null) ? GetCost() : this.FormattedPrice();
    }
  }
#endregion
#region Методы
/// <summary>
/// Для печати в консоль
/// </summary>
/// <returns>Строка дебага</returns>
  public override string ToString() {
    return itemType.ToString () + "; " +
      priceType.ToString() + "; " +
        count + "; " +
          price + "; " +
            (constant ? "1" : "0") + "; " +
              itemName + "; " +
                itemDesc;
  }
  /// <summary>
  /// Получить цену предмета
  /// </summary>
  /// <returns>Цена, запакованная в строку</returns>
  public string GetCost()
  {
    return priceType == PriceType.GAME_GOLD 
      ? price.ToString () + " coins"
        : ("$" + (price - 1) + ",99");
  }
  /// <summary>
  /// Попытаться купить кое-что за голду
  /// </summary>
  /// <returns>А удачно ли</returns>
  private bool BuyGameGold()
  {
    return GameInfo.PurchaseForCoin (price);
  }
  /// <summary>
  /// Попытаться купить кое-что за реальные деньги
  /// </summary>
  /// <param name="nonConsumable">Предмет не расходуемый</param>
  /// <returns>Удачная ли попытка</returns>
  private bool BuyRealMoney(bool nonConsumable)
  {
    return false;
  }
  /// <summary>
  /// Внутренний ключ, да
  /// </summary>
  private string ItemKey
  {
    get {
      // Items with the same keyTag share one saved count.
      return "MarketItem_" + keyTag;
    }
  }
  /// <summary>
  /// Сколько приобритено (За время)
  /// </summary>
  /// <returns>Счёт</returns>
  public int PurchasedCount()
  {
    // Money packs are never kept in stock; they turn into coins at once in AddPurchased.
    return 
     (itemType == MarketItemType.MONEY_PACK) 
       ? 0 
     :  PlayerPrefsWrapper.GetInt(ItemKey, 0);
  }
  /// <summary>
  /// Установка количества купленного
  /// </summary>
  /// <param name="count">Кол-во</param>
  public void SetPurchasedCount(int count)
  {
    if(itemType != MarketItemType.MONEY_PACK){
      // The saved count is capped at maximumPurchase, or at 1 when the item can be bought only
      // once.
      PlayerPrefsWrapper.SetInt(ItemKey, MathUtil.Min(count, 
        canBuyMoreThanOne ? maximumPurchase : 1));
    }
  }
  /// <summary>
  /// Потратить предмет
  /// </summary>
  /// <returns>Был ли предмет в наличии</returns>
  public bool Spend()
  {
    int count = PurchasedCount();
    // Constant items are never used up; they report success whenever at least one is owned.
    if(!constant && count > 0)
      PlayerPrefsWrapper.SetInt(ItemKey, count - 1);
    return count > 0;
  }
  /// <summary>
  /// Добавляет ещё одну покупку
  /// </summary>
  /// <param name="productId">Идентификатор продукта</param>
  /// <param name="purchaseToken">Токен покупки</param>
  public void AddPurchased(string productId, string purchaseToken)
  {
    int count = PurchasedCount();
    if(itemType == MarketItemType.MONEY_PACK)
    {
      // A money pack adds its count to the coin total.
      GameInfo.SetTotalCoin(GameInfo.GetTotalCoin() + this.count);
      MarketPlace.Instance.SetCoin (GameInfo.GetTotalCoin(), true);
    }
    else if(itemType == MarketItemType.MONEY_DOUBLER)
    {
      // A money doubler doubles the current coin total at purchase and does not keep a stored
      // count.
      GameInfo.SetTotalCoin(GameInfo.GetTotalCoin() * 2);
      MarketPlace.Instance.SetCoin(GameInfo.GetTotalCoin(), true);
    }
    else
    {
      PlayerPrefsWrapper.SetInt(ItemKey, count + 1);
    }

    MarketUI_Slots slot = (MarketUI_Slots)GameObject.FindObjectOfType(typeof(MarketUI_Slots));
    if(slot != null)
      slot.UpdateSlots();
    if(appStoreInfo != null)
      Debug.Log("\"" + appStoreInfo.ID + "\" is Purchased :)");
    if(sounds == null)
      sounds = (MarketUI_Sounds)GameObject.FindObjectOfType(typeof(MarketUI_Sounds));
    if(sounds != null)
      sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Buy);
  } 
  /// <summary>
  /// Может пользователь это купить
  /// </summary>
  /// <returns>Да или нет...</returns>
  public bool CanBuy()
  {
    if(blockPurchase != null && blockPurchase.Length > 0){
      foreach(FM_Item item in blockPurchase){
        if(item != null){
          if(item.PurchasedCount() > 0){
            return false;
          }
        }
      }
    }
    int i = PurchasedCount();
    // Real-money items are refused when the device cannot make payments.
    if(priceType == PriceType.REAL_MONEY && InAppPurchase.CanMakePayments == false){
      return false;
    }
    // A real-money item can always be bought when none is owned. Otherwise it needs
    // canBuyMoreThanOne and a count below the limit, which is at least 1.
    return (i < 1 && priceType == PriceType.REAL_MONEY) || canBuyMoreThanOne && PurchasedCount() < MathUtil.Max (1, maximumPurchase);   
  }
  /// <summary>
  /// Купить что-нипудь...
  /// </summary>
  /// <returns>Удачна ли покупка</returns>
  public bool Buy()
  {
    if (!CanBuy()) {
      return false;
    }
   
    bool flag = (PriceType.REAL_MONEY == priceType) ? BuyRealMoney(!canBuyMoreThanOne) : BuyGameGold();
    if (flag) {
      AddPurchased(null, null);
    }
    return flag;
  }

  /// <summary>
  /// Выполнение торгуемого предмета...
  /// </summary>
  /// <param name="counts">Кол-во</param>
  public void Execute(int counts)
  {
    switch (itemType)
    {
    case MarketItemType.QUICK_START:
      // Uses the item's own count field, not the counts argument.
      FM_QuickStart.Execute(count);
      break;
    case MarketItemType.EXTRA_LIFE:
      break;
    case MarketItemType.MAGNET:
      break;
    case MarketItemType.MONEY_DOUBLER:
      break;
    default:
      break;
    } 
  }

  public void RegisterItemAsEventListener()
  {
    // Only real-money items are registered, and they need appStoreInfo set.
    if (priceType == PriceType.REAL_MONEY)
      InAppPurchase.RegisterItemAsEventListener(appStoreInfo.ID, new InAppPurchase.PurchaseEvent(AddPurchased));
  }
  #endregion
}
