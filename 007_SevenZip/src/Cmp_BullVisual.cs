/// <summary>
/// Plays the bull model's fly animation when the bull reports flight: the first Initialize caches
/// the mdlBull ModelSheme and subscribes to the Bull, and Fly starts fly unless it is already
/// playing.
/// </summary>
public class Cmp_BullVisual : Cmp_VisualBase, IBull
{
    private const string	MODEL_BULL_NAME	= "mdlBull";
    private const string ANIM_FLY = "fly";


    // тушкa
    private ModelSheme m_mdlBody = null;	

	private Bull m_bull;

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);


		if (firstInit)
		{

			m_mdlBody = transform.FindChild(MODEL_BULL_NAME).GetComponent<ModelSheme>();
			m_bull = playObject as Bull;
			// добавить себя как слушателя
			m_bull.AddListener(this);
		}
	}

	public void Fly()
	{
		if (!m_mdlBody.IsPlaying(ANIM_FLY))
		{
			m_mdlBody.Play(ANIM_FLY);
		}
	}





}
