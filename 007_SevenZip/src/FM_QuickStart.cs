using UnityEngine;

/// <summary>
/// Быстрый старт
/// </summary>
public class FM_QuickStart : MonoBehaviour 
{
  #region Constants
  /// <summary>
  /// 1 / 700
  /// </summary>
  private const float div700 = 0.0014285714f;
  /// <summary>
  /// Коэффициент по оси Y
  /// </summary>
  private const float yCoef = 0.104f;
  /// <summary>
  /// Коэффициент скорости
  /// </summary>
  private const float vCoef = 3.5344f;
  /// <summary>
  /// Время анимации
  /// </summary>
  private const float animationTime = 0.4f;
  #endregion
  #region Public Fields
  [SerializeField]
  private AnimationCurve playerYCurve;
  #endregion
  #region Внутреннии статики
  /// <summary>
  /// Прошедшее время
  /// </summary>
  private static float time;
  /// <summary>
  /// Начальная позиция игрока по оси Y
  /// </summary>
  private static float playerStartY;
  /// <summary>
  /// Конечная позиция игрока по оси Y
  /// </summary>
  private static float playerFinishY;
  /// <summary>
  /// Идёт ли стартовая анимация
  /// </summary>
  private static bool startAnimation;
  /// <summary>
  /// Бык для стартовой анимации
  /// </summary>
  private static Bull animationBull;
  private static FM_QuickStart instance;
  private static bool needExecute;
  private static float meters = 0; // метры быстрого старта
  #endregion
  #region Свойства
  /// <summary>
  /// Экземпляр
  /// </summary>
  public static FM_QuickStart Instance {
    get {
      return instance;
    }
  }
  /// <summary>
  /// Нужно ли выполнение быстрого старта
  /// </summary>
  public static bool NeedExecute 
  {
    get {
      // Stays true while the launch animation runs, so the start is reported as pending until the
      // rider is set up.
      return needExecute || startAnimation || ExecuteForUpgrade;
    }
    set {
      needExecute = value;
      // Clearing the flag also clears the saved upgrade request in PlayerPrefs.
      if(!value)
        ExecuteForUpgrade = false;
    }
  }
  /// <summary>
  /// Выполнить быстрый старт за улучшение
  /// </summary>
  public static bool ExecuteForUpgrade {
    get {
      return PlayerPrefsWrapper.GetInt("FM_QuickStart_ExecuteForUpgrade", 0) != 0;
    }
    set {
      PlayerPrefsWrapper.SetInt("FM_QuickStart_ExecuteForUpgrade", value ? 1 : 0);
    }
  }
  #endregion
  /// <summary>
  /// Пробуждение
  /// </summary>
  void Awake()
  {
    instance = this;
  }
  /// <summary>
  /// Пересадить игрока на быка
  /// </summary>
  private static void MakeBullRider()
  {
    startAnimation = false;
    PlayObject player = GameInfo.GetInstance().Player;
    if(player != null)
    {
      player.rigidbody.useGravity = true;
      if(player is Player){
        (player as Player).ChangeToBullRider();
      }
      else if(player is PlayerSheepRider){
        (player as PlayerSheepRider).ChangeToBullRider();
      }
      PlayerBullRider.yCoef = yCoef;
      // The bull speed multiplier grows with distance: 700 m gives 1 + 2.5344 = 3.5344, the same
      // as vCoef.
      PlayerBullRider.vCoef = 1.0f + 2.5344f * meters * div700;
      PlayerBullRider.bonusBull = true;
      PlayerBullRider.bonusMeters = FM_QuickStart.meters;
      AchievementsListener.AddProgress("YOUR_RIDE_BULL_ACHIEVEMENT_ID", 20);
      HelmetSheep.NeedSheep();
    }
    if(animationBull != null){
      // The bull used for the animation is returned to the storage pool once the player is riding.
      PlayObjectStorage.GetInstance().DeactivatePlayObject(animationBull);
      animationBull = null;
    }
  }
  /// <summary>
  /// Сделать подрыв игрока
  /// </summary>
  private static void MakeJump()
  {
    PlayObject player = GameInfo.GetInstance().Player;
    if(player != null)
    {
      // Gravity stays off during the climb because AnimateStart sets the height directly;
      // MakeBullRider turns it back on.
      player.rigidbody.useGravity = false;
      if(player is Player)
        (player as Player).Jump(10.0f);
      else if(player is PlayerSheepRider)
        (player as PlayerSheepRider).Jump(10.0f);
      playerStartY = player.transform.position.y;
    }
  }
  /// <summary>
  /// Сделать прыжок быка, вдоль прыжка игрока
  /// </summary>
  private static void MakeAnimationBull()
  {
    try{
      Vector3 newPosition = BullTimer.GetNewBullPosition();
      playerFinishY = newPosition.y;
      animationBull = (Bull)PlayObjectStorage.GetInstance().CreatePlayObjectByName(
                                                                                   "_other/Bull", 
                                                                                   newPosition, 
                                                                                   Quaternion.identity);
      animationBull.SetPowerUpAnimation(animationTime);
    }
    catch(System.Exception){
      animationBull = null;
    }
  }
  /// <summary>
  /// Начать стартовую анимацию
  /// </summary>
  private static void MakeStartAnimation()
  {
    startAnimation = true;
    time = 0.0f;
    
    MakeJump();
    MakeAnimationBull();
  }
  /// <summary>
  /// Анимация стартового подъёма игрока
  /// </summary>
  /// <param name="playerYCurve">Кривая подъёма по оси Y</param>
  private static void AnimateStart(AnimationCurve playerYCurve)
  {
    PlayObject player = GameInfo.GetInstance().Player;
    if(player != null)
    {
      float y = playerStartY + ((playerFinishY - playerStartY) * playerYCurve.Evaluate(time / animationTime));

      if(player is Player)
        (player as Player).SetUpSpeed(0.0f);
      else if(player is PlayerSheepRider)
        (player as PlayerSheepRider).SetUpSpeed(0.0f);

      Vector3 pos = player.transform.position;
      pos.y = y;
      player.transform.position = pos;
      
    }
    
    // Relies on the clamp below to reach exactly animationTime, so the final frame puts the player
    // on the bull.
    if(time == animationTime)
      MakeBullRider ();
    else
      time = MathUtil.Min(time + Time.deltaTime, animationTime);
  }
  /// <summary>
  /// Ехать... на быке
  /// </summary>
  private static void MoveBullRider()
  {
    PlayObject player = GameInfo.GetInstance().Player;
    
    if(PlayerBullRider.yCoef != 1.0f && player is PlayerBullRider)
      PlayerVelocityInfo.Instance.VelocityCoef = 0.63f * (GameInfo.GetInstance().GetRun() / 710.0f);
  }
  /// <summary>
  /// Выполнить быстрый старт
  /// </summary>
  /// <param name="meters">Метры</param>
  /// <returns>Запущен ли быстрый старт</returns>
  public static bool Execute(int meters)
  {
    // The pending flag is cleared even when the call is refused.
    NeedExecute = false;
    if(startAnimation)
      return false;
    
    if(GameInfo.GetInstance().Player != null)
    {
      TaskController.Instance.AddPoint<TaskUseQuickStart>(0);
      FM_QuickStart.meters = meters;
      // The distance is scaled up by the helmet bonus: 500 m with a 0.2 value becomes 600 m.
      FM_QuickStart.meters += FM_QuickStart.meters * PropertiesResolverBull.ValueDistanceScaleHelmet;
      MakeStartAnimation(); 
      return true;
    }
    return false;
  }
  /// <summary>
  /// Обновление
  /// </summary>
  void LateUpdate()
  {
    if(startAnimation){
      AnimateStart (playerYCurve);
    }
    else{
      MoveBullRider();
    }
  }
}
