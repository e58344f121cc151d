/*
 * A market item icon that clones itself at NORMAL or SMALL scale and can link to a right-hand
 * neighbour in a row of small icons. Setting RightIcon records the back link and places the
 * neighbour one scaled step to the right. Kill unlinks the icon and enables it; its LateUpdate
 * shrinks the icon over half a second, then shifts every icon to its right one step left and
 * destroys it.
 */
using UnityEngine;

/// <summary>
/// Иконка предмета магазина
/// </summary>
public class FM_ItemIcon : MonoBehaviour 
{
  #region Enumerators
  /// <summary>
  /// Размер иконки
  /// </summary>
  public enum IconSize
  {
    NORMAL,
    SMALL,
  }
  #endregion
  #region Констанлты
  private const float smallScaleValue = 0.3f;
  /// <summary>
  /// The step between icons, multiplied by the left icon's x scale; FM_Controller also uses it as
  /// the half-width of its tap box.
  /// </summary>
  public const float offset = 2.6666665f;
  private const float animationTime = 0.5f;
  #endregion
  #region Public Fields
  [SerializeField]
  private FM_Item fucking_item;
  #endregion
  #region Приватные поля
  private float time;
  private Vector3 smallScale = new Vector3(smallScaleValue, smallScaleValue, 1.0f);
  private Vector3 startScale;
  private FM_ItemIcon leftIcon;
  private FM_ItemIcon rightIcon;
  #endregion

  #region Свойства
  /// <summary>
  /// Предмет иконки
  /// </summary>
  public FM_Item FuckingItem {
    get {
      return fucking_item;
    }
  }
  #endregion

  #region Методы
  /// <summary>
  /// Stays disabled so the shrink in LateUpdate runs only after Kill.
  /// </summary>
  void Awake()
  {
    RightIcon = null;
    this.enabled = false;
  }
  /// <summary>
  /// Build-Иконку
  /// </summary>
  /// <param name="size">Размер</param>
  /// <returns>Новая иконка</returns>
  public GameObject BuildIcon(IconSize size)
  {
    GameObject newIcon = (GameObject)Object.Instantiate(gameObject);
    
    newIcon.transform.position = Vector3.zero;
    newIcon.transform.localScale = size == IconSize.NORMAL ? Vector3.one : smallScale;
    int layer = LayerMask.NameToLayer("UI_Components");

    gameObject.layer = layer;
    foreach(Renderer r in this.GetComponentsInChildren<Renderer>())
      if(r != null)
        r.gameObject.layer = layer;

    return newIcon;
  }
  /// <summary>
  /// Правая иконка
  /// </summary>
  public FM_ItemIcon RightIcon
  {
    get {
      return rightIcon;
    }
    set {
      rightIcon = value;
      if(rightIcon != null){
        value.leftIcon = this;
        rightIcon.transform.position = transform.position + new Vector3(offset * transform.localScale.x, 0.0f, 0.0f);
      }
    }
  }
  /// <summary>
  /// Убийство иконки
  /// </summary>
  public void Kill()
  {
    time = 0.0f;
    startScale = transform.localScale;
    this.enabled = true;
    if(leftIcon != null){
      // The left neighbour now points past this icon, so later chain walks from it skip the dying
      // one.
      leftIcon.rightIcon = rightIcon;
    }
  }
  /// <summary>
  /// Сдвиг влево вместе с иконками справа
  /// </summary>
  private void MoveLeft()
  {
    // Recurses along the chain, so the whole tail to the right closes the gap.
    transform.Translate(-offset * transform.localScale.x, 0.0f, 0.0f);
    if(RightIcon != null)
    {
      RightIcon.MoveLeft();
    }
  }
  /// <summary>
  /// Анимация исчезновения иконки
  /// </summary>
  void LateUpdate()
  {
    if(time >= animationTime){
      if(RightIcon != null)
      {
        RightIcon.MoveLeft();
      }
      Object.Destroy(gameObject);
    }
    // The factor runs from 1 down to 0: cos 0 gives full size, time 0.25 gives cos(π/2) = 0 and
    // half size, and time 0.5 gives cos π = -1 and zero.
    transform.localScale = startScale - startScale * (1.0f - (Mathf.Cos(time / animationTime * 3.1415927f) * 0.5f + 0.5f));
    time += Time.deltaTime;
  }
  /// <summary>
  /// Получить предмет иконки
  /// </summary>
  public void Get()
  {
    if(fucking_item != null){
      fucking_item.AddPurchased(null, null);
    }
  }
  #endregion
}
