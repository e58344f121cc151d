/*
 * Runs the in-level power-up display for survival mode. SurvivalStart clears the slot fields and
 * fills them from the serialized items the player owns, through Equip and each item's
 * PurchasedCount and Spend. It then builds two icon sets: a centred row of quick-start icons
 * parented to the UI camera, and a linked chain of small extra-life and magnet icons at the left
 * edge. The component is disabled in Awake and enabled only by SurvivalStart, so LateUpdate runs
 * only from then on. Each frame it animates the quick-start icons and tries to fire the chosen
 * quick start. KillAdditionalLife frees extra-life slots from the last one back, and LevelEnd
 * disables the component and destroys the small icons.
 */
using UnityEngine;
using System.Collections.Generic;

public class FM_Controller : MonoBehaviour, IMainThread
{
  #region Constants
  /// <summary>
  /// Seconds the untouched quick-start icons live before QuickStartButtonsUpdate destroys them; it
  /// is also the divisor that maps quickStartIconsTime onto the fade curve.
  /// </summary>
  private const float fadeEffectAnimTime  = 4.5f;
  /// <summary>
  /// Length of the scale-out after a tap; quickStartIconsTime is clamped to it so the equality test
  /// in AnimateScaleOfQuickStartButtons can end that animation.
  /// </summary>
  private const float scaleEffectAnimTime = 0.25f;
  /// <summary>
  /// One shake lasts shakeEffectAnimTime seconds, samples the shake curve shakeEffectAnimScale
  /// times over that span, and scales the result by shakeEffectRotation degrees.
  /// </summary>
  private const float shakeEffectAnimTime = 0.2f;
  private const float shakeEffectAnimScale = 3.0f;
  private const float shakeEffectRotation = 15f;
  /// <summary>
  /// Per-icon pop-in time; the icons grow one after another, so three icons take about three times
  /// this.
  /// </summary>
  private const float awakeEffectAnimTime = 0.25f;
  /// <summary>
  /// World-unit gap CorrectStartPosition keeps between the left edge of the main camera view and
  /// the first small icon.
  /// </summary>
  private const float leftOffset = 0.8f; 
  #endregion
  #region Public Fields
  #region Stanines
  /// <summary>
  /// EquipAvailablePowerUps walks this array in order, so the order decides which items take the
  /// free slots first.
  /// </summary>
  [SerializeField]
  private FM_Item[] items;
  /// <summary>
  /// Icon prefabs; GetIcon matches them to items by reference, and the builders clone them.
  /// </summary>
  [SerializeField]
  private FM_ItemIcon[] icons;
  [SerializeField]
  private Camera UICamera;

  /// <summary>
  /// The item the player tapped; ExecuteQuickStart consumes it and clears it once FM_QuickStart has
  /// started.
  /// </summary>
  public FM_Item quickStart  = null;
  public FM_Item magnet      = null;
  public FM_Item moneyDoubler= null;
  /// <summary>
  /// Sized MaxExtraLifesPerSession by ZeroPowerUps; KillAdditionalLife empties it from the last
  /// index back.
  /// </summary>
  public FM_Item[] extraLifes= null;
  public FM_Item[] quickStarts = null;
  [SerializeField]
  private int MaxExtraLifesPerSession = 3;
  #endregion
  #endregion

  #region Поля

  #region DEFAULT
  /// <summary>
  /// Стартовая позиция
  /// </summary>
  Vector3 startPosition = new Vector3(0, 15.0f, -2.5f);
  #endregion
  /// <summary>
  /// Иконки для быстрого старта
  /// </summary>
  private List<FM_ItemIcon> quickStartIcons;
  /// <summary>
  /// Иконки бонусов жизней и притягивания
  /// </summary>
  private List<FM_ItemIcon> smallIcons;
  /// <summary>
  /// Коэффициент прозрачности для иконок
  /// </summary>
  [SerializeField]
  private AnimationCurve quickStartIconsFadeCurve;
  /// <summary>
  /// Кривая масштабирования для выбранной иконки
  /// </summary>
  [SerializeField]
  private AnimationCurve quickStartScaleSelected;
  /// <summary>
  /// Кривая масштабирования для невыбранных иконок
  /// </summary>
  [SerializeField]
  private AnimationCurve quickStartScaleNotSelected;
  /// <summary>
  /// Кривая вибрации
  /// </summary>
  [SerializeField]
  private AnimationCurve quickStartShakeCurve;
  /// <summary>
  /// Кривая пробуждения
  /// </summary>
  [SerializeField]
  private AnimationCurve quickStartAwakeCurve;
  /// <summary>
  /// Счётчик быстрого старта
  /// </summary>
  private float quickStartIconsTime;
  /// <summary>
  /// Счётчик вибрации
  /// </summary>
  private float quickStartIconsShakeTime;
  /// <summary>
  /// Счётчик пробуждения
  /// </summary>
  private float quickStartIconsAwakeTime;
  /// <summary>
  /// Идекс пробуждаемой иконки
  /// </summary>
  private int quickStartIconsAwakeIndex;
  /// <summary>
  /// Исчезают ли иконки по истечении времени (ни одна не выбрана)
  /// </summary>
  private bool quickStartIconsDestroyByTime = true;
  /// <summary>
  /// Дёргается иконка
  /// </summary>
  private Transform quickStartShakedTransform;
  /// <summary>
  /// Идёт ли анимация пробуждения иконок
  /// </summary>
  private bool quickStartIconsAwake = true;
  /// <summary>
  /// Выбранная иконка
  /// </summary>
  private FM_ItemIcon selectedIcon;

  /// <summary>
  /// Length of quickStarts and the most quick-start icons BuildQuickStartIcons will create.
  /// </summary>
  [SerializeField]
  private int QuickStartItemsCount = 3;

  private static FM_Controller instance = null;
  #endregion
  
  #region Свойства

  /// <summary>
  /// Awake sets the cache; a read before that falls back to a scene search, which yields null when
  /// no controller exists.
  /// </summary>
  public static FM_Controller Instance {
    get {
      if(instance == null)
        instance = Object.FindObjectOfType(typeof(FM_Controller)) as FM_Controller;
      return instance;
    }
    private set {
      instance = value;
    }
  }
  /// <summary>
  /// Кривая вибрации
  /// </summary>
  public AnimationCurve ShakeCurve {
    get {
      return quickStartShakeCurve;
    }
  }
  #endregion

  #region Методы

  #region ItemsIcons
  /// <summary>
  /// Получить иконку предмета из иконок
  /// </summary>
  /// <param name="item">Предмет</param>
  /// <returns>Иконка</returns>
  private FM_ItemIcon GetIcon(FM_Item item)
  {
    // Reference match on the icon's item; null means no prefab exists for that item, and every
    // caller then skips it.
    foreach(FM_ItemIcon icon in icons){
      if(icon.FuckingItem == item)
        return icon;
    }
    return null;
  }
  /// <summary>
  /// Постройка иконок для быстрого старта
  /// </summary>
  private void BuildQuickStartIcons()
  {
    quickStartIcons = new List<FM_ItemIcon>();
    if(quickStarts != null){
      // One NORMAL-size icon per filled slot; empty slots and items without a prefab add nothing.
      for(int i = 0; i < QuickStartItemsCount; ++ i)
      if(quickStarts[i] != null){
        FM_ItemIcon ic = GetIcon(quickStarts[i]);
        if(ic != null){
          GameObject newIcon = ic.BuildIcon(FM_ItemIcon.IconSize.NORMAL);
          quickStartIcons.Add(newIcon.GetComponent<FM_ItemIcon>());
        }
      }
    }
    // An empty list stays non-null here; every animation method returns early on Count < 1, so
    // nothing shows.
    if(quickStartIcons.Count < 1)
      return;
    // A negative start is a random 0.5–1 s pause, because QuickStartButtonsShake rotates only
    // while the time is positive.
    quickStartIconsShakeTime = -Random.Range (0.5f, 1.0f);
    // Centres the row on the camera: with 3 icons, width = 3.2 * 2 = 6.4 and startX = -3.2, giving
    // x = -3.2, 0 and 3.2.
    float offset = 3.2f;
    float width = offset * ((float)quickStartIcons.Count - 1.0f);
    float startX = -width * 0.5f;
    
    Transform cameraTransform = UICamera.transform;
    for(int i = 0; i < quickStartIcons.Count; ++ i){
      Transform newIconTransform = quickStartIcons[i].transform;
      // Parented to the UI camera at local z 9.9 so the row follows the camera; zero scale hides
      // each icon until QuickStartButtonsAwake grows it.
      newIconTransform.parent = cameraTransform;
      newIconTransform.localPosition = new Vector3(startX + (float)i * offset, 0.0f, 9.9f);
      newIconTransform.localScale = Vector3.zero;
    }
    // Picks the first icon to shake; the int overload of Random.Range excludes its upper bound, so
    // the index is 0 to Count-1.
    if(quickStartIcons.Count < 1){
      quickStartIcons = null;
      quickStartShakedTransform = null;
    }
    else
      quickStartShakedTransform = quickStartIcons[Random.Range(0, quickStartIcons.Count)].transform;
    
    // Starts in the waiting-and-fading mode, with the pop-in running from the first icon.
    quickStartIconsTime = quickStartIconsAwakeTime = 0.0f;
    quickStartIconsAwakeIndex = 0;
    quickStartIconsDestroyByTime = true;
    quickStartIconsAwake = true;
  }
  /// <summary>
  /// Получить иконки в зависимости от типа цены
  /// </summary>
  /// <param name="priceType">Вероятный тип цены</param>
  /// <returns>Иконки</returns>
  public FM_ItemIcon[] GetItemsIconsReference(FM_Item.PriceType priceType = FM_Item.PriceType.GAME_GOLD)
  {
    // Returns the prefab icons, not clones, whose item has the given price type; the result is an
    // empty array when none match.
    List<FM_ItemIcon> refs = new List<FM_ItemIcon>();
    for(int i = 0; i < icons.Length; ++ i){
      if(icons[i].FuckingItem.priceType == priceType){
        refs.Add (icons[i]);
      }
    }
    return refs.ToArray ();
  }
  private void CorrectStartPosition()
  {
    // An x of 0 means it has not been computed yet; once set, it is kept for later sessions. For
    // example, orthographicSize 5 and aspect 1.5 give a half-width of 7.5, so x = -7.5 + 0.8 =
    // -6.7.
    if(startPosition.x == 0.0f){
      Camera cam = Camera.mainCamera;
      float width = cam.orthographicSize * cam.aspect;
      startPosition.x = -width + leftOffset;
    }
  }
  /// <summary>
  /// Постройка иконок жизней и притягивани
  /// </summary>
  private void BuildSmallIcons()
  {
    // Extra-life icons come first, in slot order, and the magnet icon comes last;
    // KillAdditionalLife depends on this order.
    List<FM_ItemIcon> newSmallIcons = new List<FM_ItemIcon>();
    if(extraLifes != null){
      for(int i = 0; i < MaxExtraLifesPerSession; ++ i){
        if(extraLifes[i] != null){
          FM_ItemIcon ic = GetIcon(extraLifes[i]);
          if(ic != null){
            GameObject newIcon = ic.BuildIcon(FM_ItemIcon.IconSize.SMALL);
            newSmallIcons.Add(newIcon.GetComponent<FM_ItemIcon>());
          }
        }
      }
    }
    
    if(magnet != null){
      FM_ItemIcon ic = GetIcon(magnet);
      if(ic != null){
        GameObject newIcon = ic.BuildIcon(FM_ItemIcon.IconSize.SMALL);
        newSmallIcons.Add(newIcon.GetComponent<FM_ItemIcon>());
      }
    }
    
    CorrectStartPosition();
    
    // Only the first icon is placed directly, shifted by the UI camera's x.
    if(newSmallIcons.Count > 0)
      newSmallIcons[0].transform.position = startPosition + new Vector3(this.UICamera.transform.position.x, 0, 0);
    // Each RightIcon assignment moves the next icon one offset times the previous icon's x scale
    // to the right. At SMALL scale 0.3 that step is 2.6666665 * 0.3 = 0.8.
    for(int i = 0; i < newSmallIcons.Count - 1; ++ i){
      newSmallIcons[i].RightIcon = newSmallIcons[i + 1];
    }
    smallIcons = newSmallIcons;
  }
  #endregion
  /// <summary>
  /// Стройка иконок
  /// </summary>
  private void BuildIcons()
  {
    BuildQuickStartIcons();
    BuildSmallIcons();
  }
  #endregion

  #region Speciefic
  void Awake()
  {
    // Stays disabled until SurvivalStart, so LateUpdate does not run outside a survival level.
    this.enabled = false;
    Instance = this;
  }
  /// <summary>
  /// экипируем плеера, сука
  /// </summary>
  /// <param name="a">присваиваемый предмет</param>
  /// <param name="b">Предмет для присваивания</param>
  /// <param name="realSpend">Реально потреблять, когда всё присвоилось, или нет</param>
  private void Equip(ref FM_Item a, FM_Item b, bool realSpend = true)
  {
    // Assigns only when the player owns at least one. With realSpend, it also spends one and
    // assigns only if Spend reports stock. Without it, nothing is consumed; quick starts use this
    // path and are spent on tap instead.
    if(b.PurchasedCount() > 0){
      if(!realSpend){
        a = b;
      }
      else{
        if(b.Spend()){
          a = b;
        }
      }
    }
  }
  /// <summary>
  /// Сбросить сильнейшие навыки...
  /// </summary>
  private void ZeroPowerUps()
  {
    // Fresh arrays use the current serialized counts, so slot counts changed in the inspector take
    // effect on the next session.
    moneyDoubler = magnet = quickStart = null;
    quickStarts = new FM_Item[QuickStartItemsCount];
    extraLifes = new FM_Item[MaxExtraLifesPerSession];
    
    for(int i = 0; i < QuickStartItemsCount; ++ i){
      quickStarts[i] = null;
    }
    
    for(int i = 0; i < MaxExtraLifesPerSession; ++ i){
      extraLifes[i] = null;
    }
  }
  /// <summary>
  /// Дать плееру те бонусы, которые у него есть...
  /// </summary>
  private void EquipAvailablePowerUps()
  {
    // Quick-start items each take the first free slot without being spent. The first owned magnet
    // and the first owned money doubler are each spent. Extra lives fill free slots one Spend at a
    // time: a consumable owned twice with 3 slots fills slots 0 and 1 and leaves slot 2 for a
    // later item. A constant item stops after its first free slot.
    foreach(FM_Item item in this.items){
      if(item.itemType == FM_Item.MarketItemType.QUICK_START && quickStart == null){
        for(int i = 0; i < QuickStartItemsCount; ++ i){
          if(quickStarts[i] == null){
            Equip (ref quickStarts[i], item, false);
            break;
          }
        }
      }
      else if(item.itemType == FM_Item.MarketItemType.MAGNET && magnet == null){
        Equip (ref magnet, item);
      }
      else if(item.itemType == FM_Item.MarketItemType.MONEY_DOUBLER && moneyDoubler == null){
        Equip (ref moneyDoubler, item);
      }
      else if(item.itemType == FM_Item.MarketItemType.EXTRA_LIFE){

        for(int i = 0; i < MaxExtraLifesPerSession; ++ i){
          if(extraLifes[i] == null)
          {
            Equip (ref extraLifes[i], item);
            if(item.constant)
              break;
          }
        }
      }
    }
  }
  /// <summary>
  /// Воспользоваться быстрым стартом
  /// </summary>
  private void ExecuteQuickStart()
  {
    // Runs every frame; the item's count is passed as meters. quickStart is cleared only when
    // Execute reports a start, so a failed attempt, such as one with no player yet, is retried
    // next frame.
    if(quickStart != null && FM_QuickStart.Execute(quickStart.count))
      quickStart = null;
  }

  #region Анимация кнопок быстрого старта

  #region AWAKE
  private void QuickStartButtonsAwake()
  {
    
    if(quickStartIcons == null || quickStartIcons.Count < 1)
      return;
    // Grows the current icon in x and y only, following the pop-in curve over awakeEffectAnimTime.
    float coef = quickStartAwakeCurve.Evaluate(quickStartIconsAwakeTime / awakeEffectAnimTime);
    quickStartIcons[quickStartIconsAwakeIndex].transform.localScale = new Vector3(coef, coef, 1.0f);
    
    // An exact float comparison works here because the Min below clamps the time to exactly
    // awakeEffectAnimTime; the step onto the next icon happens one frame after that.
    if(quickStartIconsAwakeTime == awakeEffectAnimTime){
      ++ quickStartIconsAwakeIndex;
      quickStartIconsAwakeTime = 0.0f;
    }
    else{
      quickStartIconsAwakeTime = MathUtil.Min (quickStartIconsAwakeTime + Time.deltaTime, awakeEffectAnimTime);
    }
    // After the last icon has grown, LateUpdate switches to shaking.
    if(quickStartIconsAwakeIndex >= quickStartIcons.Count){
      quickStartIconsAwake = false;
    }
  }
  #endregion
  private void QuickStartButtonsShake()
  {
    if(quickStartIcons == null || quickStartIcons.Count < 1 || quickStartShakedTransform == null)
      return;
    
    // A negative time is the pause between shakes; the rotation is written only while it is
    // positive.
    if(quickStartIconsShakeTime > 0){
      // Example: at time 0.1, 0.1 / 0.2 * 3 = 1.5, and 1.5 % 1 = 0.5, so the angle is curve(0.5) *
      // 15 degrees.
      float alpha = shakeEffectRotation * quickStartShakeCurve.Evaluate ((quickStartIconsShakeTime / shakeEffectAnimTime * shakeEffectAnimScale) % 1.0f);
      
      quickStartShakedTransform.localRotation = Quaternion2DHelper.RotationWithDegrees(alpha);

      // When a shake ends, another random icon is picked and a new 0.5–1 s pause starts.
      if(quickStartIconsShakeTime == shakeEffectAnimTime){
        quickStartShakedTransform = quickStartIcons[Random.Range(0, quickStartIcons.Count)].transform;
        quickStartIconsShakeTime = -Random.Range (0.5f, 1.0f);
      }
    }
    quickStartIconsShakeTime = MathUtil.Min(quickStartIconsShakeTime + Time.deltaTime, shakeEffectAnimTime);
  }
  /// <summary>
  /// Обновление стоя на месте кнопок для быстрого старта
  /// </summary>
  private void QuickStartButtonsUpdate()
  {
    if(quickStartIcons == null || quickStartIcons.Count < 1)
      return;

    Vector3 touchWorldPosition = Vector3.zero;

    bool isTouched = false;
    // Reads only pointer 0, and ignores taps while Time.timeScale is zero.
    if(InputSwitcher.GetPointerDown(0) && Time.timeScale != 0.0f)
    {
      isTouched = true;
      // Converts the tap into UI-camera world space, the same space as the icon positions it is
      // compared with.
      touchWorldPosition = UICamera.ScreenToWorldPoint((Vector3)InputSwitcher.GetPointerPosition(0));
    }
    if(isTouched)
    {
      bool existsIcon = false;
      // The hit area is a square of side 2 * FM_ItemIcon.offset centred on the icon position; the
      // icon's scale is not taken into account.
      float halfSizeOfButton = FM_ItemIcon.offset;
      float sizeOfButton = halfSizeOfButton * 2.0f;
      
      // Any tap clears the selection first, so a tap that misses every icon leaves selectedIcon
      // null.
      selectedIcon = null;
      
      for(int i = 0; i < quickStartIcons.Count; ++ i)
      {
        if(quickStartIcons[i] != null)
        {
          existsIcon = true;
          Vector3 iconPosition = quickStartIcons[i].transform.position;
          Rect iconRect = new Rect(
                                   iconPosition.x - halfSizeOfButton,
                                   iconPosition.y - halfSizeOfButton,
                                   sizeOfButton,
                                   sizeOfButton);
          
          // On a hit, the quick start is spent here because equipping did not spend it. The mode
          // then switches to the scale-out, and the timer restarts for it.
          if(iconRect.Contains(touchWorldPosition)){
            quickStart = quickStartIcons[i].FuckingItem;
            quickStart.Spend();
            quickStartIconsDestroyByTime = false;
            selectedIcon = quickStartIcons[i];
            quickStartIconsTime = 0.0f;
            break;
          }
        }
      }
      
      // Unity reports destroyed objects as null, so a list with no live icons is dropped.
      if(!existsIcon){
        quickStartIcons = null;
      }
    }
    if(quickStartIcons != null)
    {
      // Alpha follows the fade curve at time / 4.5; for example, 2.25 s samples curve(0.5).
      Color newColor = new Color(1.0f, 1.0f, 1.0f, quickStartIconsFadeCurve.Evaluate(quickStartIconsTime / fadeEffectAnimTime));
      for(int i = 0; i < quickStartIcons.Count; ++ i)
      {
        if(quickStartIcons[i] != null)
        {
          // Only the fading mode uses the computed alpha; otherwise the first exSprite under the
          // icon is kept white.
          quickStartIcons[i].GetComponentInChildren<exSprite>().color = quickStartIconsDestroyByTime ? newColor : Color.white;
          // When the fade time is reached, every icon is destroyed and the list is nulled, which
          // ends the quick-start phase in LateUpdate.
          if(quickStartIconsTime >= fadeEffectAnimTime){
            Object.Destroy(quickStartIcons[i].gameObject);
          }
        }
      }
      if(quickStartIconsTime >= fadeEffectAnimTime){
        quickStartIcons = null;
      }
    }
    // Unlike the other timers, this one is not clamped; the >= tests above do not need an exact
    // end value.
    quickStartIconsTime += Time.deltaTime;
  }
  /// <summary>
  /// Анимация иконок - скейл
  /// </summary>
  private void AnimateScaleOfQuickStartButtons()
  {
    if(quickStartIcons == null || quickStartIcons.Count < 1)
      return;
    
    // The fraction runs from 0 to 1 over 0.25 s from the tap; the tapped icon follows one curve
    // and the others follow another.
    float coef = quickStartIconsTime / scaleEffectAnimTime;
    for(int i = 0; i < quickStartIcons.Count; ++ i)
    {
      if(quickStartIcons[i] != null)
      {
        quickStartIcons[i].transform.localScale = Vector3.one * (
                                                                 quickStartIcons[i] == selectedIcon 
                                                                 ? quickStartScaleSelected.Evaluate(coef) 
                                                                 : quickStartScaleNotSelected.Evaluate(coef)
                                                                 );
      }
    }
    // Clamped by the Min below, the time reaches exactly scaleEffectAnimTime, and then every icon,
    // including the tapped one, is destroyed.
    if(quickStartIconsTime == scaleEffectAnimTime)
    {
      for(int i = 0; i < quickStartIcons.Count; ++ i)
      {
        if(quickStartIcons[i] != null)
        {
          Object.Destroy(quickStartIcons[i].gameObject);
        }
      }
      quickStartIcons = null;
    }
    
    quickStartIconsTime = MathUtil.Min (scaleEffectAnimTime, quickStartIconsTime + Time.deltaTime);
  }
  #endregion
  /// <summary>
  /// Обновление иконок и запуск быстрого старта
  /// </summary>
  void LateUpdate()
  {
    // Two independent choices: waiting-and-fading or scale-out, by quickStartIconsDestroyByTime;
    // pop-in or shake, by quickStartIconsAwake. The first may null the list, which is why the
    // second pair keeps its own null guard.
    if(quickStartIcons != null){

      if(quickStartIconsDestroyByTime)
        QuickStartButtonsUpdate();
      else
        AnimateScaleOfQuickStartButtons();

      if(quickStartIconsAwake)
        QuickStartButtonsAwake();
      else
        QuickStartButtonsShake();
    }
    ExecuteQuickStart();
  }
  #endregion
  #region SubClass-C3
  /// <summary>
  /// Стартовое начало жизни плеера на уровне...
  /// </summary>
  public void SurvivalStart()
  {
    // Order matters: slots are cleared before equipping, and icons are built after it because the
    // builders read the filled slots.
    if(!LevelController.IsSurvival)
      return;
    this.enabled = true;
    ZeroPowerUps();
    EquipAvailablePowerUps();
    BuildIcons();
  }
  /// <summary>
  /// Начало уровня
  /// </summary>
  public void LevelStart(){}
  /// <summary>
  /// Конец уровня: удаление иконок
  /// </summary>
  public void LevelEnd()
  {
    // Only the small icons are destroyed here; clearing the list keeps later calls from touching
    // destroyed objects.
    this.enabled = false;
    if(smallIcons != null){
      for(int i = 0; i < smallIcons.Count; ++ i){
        if(smallIcons[i] != null){
          Object.Destroy(smallIcons[i].gameObject);
        }
      }
      smallIcons.Clear ();
    }
  }
  /// <summary>
  /// Смерть плеера
  /// </summary>
  public void PlayerDeath(){}
  /// <summary>
  /// Завершение уровня плеером
  /// </summary>
  public void PlayerFinish(){}
  /// <summary>
  /// Начало смерти плеера
  /// </summary>
  public void PlayerDeathStart(){}
  /// <summary>
  /// Убийство жизни, чтобы встать снова...
  /// </summary>
  /// <returns>Была ли убита жизнь</returns>
  public bool KillAdditionalLife()
  {
    if(!LevelController.IsSurvival)
      return false;
    // Frees the highest filled slot and returns true. The icon removed is the one whose list index
    // equals that slot. Extra-life icons were added first and in slot order, and slots are freed
    // from the end, so these indexes stay aligned. Kill starts the icon's shrink, and RemoveAt
    // keeps LevelEnd from destroying it a second time.
    for(int i = MaxExtraLifesPerSession - 1; i >= 0; -- i)
      if(extraLifes[i] != null){
        for(int j = 0; j < smallIcons.Count; ++ j){
          if(smallIcons[j].FuckingItem.itemType == FM_Item.MarketItemType.EXTRA_LIFE && j == i){
            smallIcons[j].Kill();
            smallIcons.RemoveAt(j);
            break;
          }
        }
        extraLifes[i] = null;
        return true;
      }
    return false;
  }
  #endregion
  #region Отрисовка Окошек
  void OnGUI()
  {
  }
  #endregion
}
