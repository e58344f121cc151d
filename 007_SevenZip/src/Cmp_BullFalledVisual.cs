/// <summary>
/// Plays the bull model's fly animation on every initialization: the first call caches the
/// ModelSheme on the mdlBull child, and Fall starts fly unless it is already running.
/// </summary>
public class Cmp_BullFalledVisual : Cmp_VisualBase
{
    private const string	MODEL_BULL_NAME	= "mdlBull";
    private const string ANIM_FLY = "fly";


    // тушкa
    private ModelSheme m_mdlBody = null;	

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);


		if (firstInit)
		{

			m_mdlBody = transform.FindChild(MODEL_BULL_NAME).GetComponent<ModelSheme>();
		}
		Fall();
	}

	public void Fall()
	{
		if (!m_mdlBody.IsPlaying(ANIM_FLY))
		{
			m_mdlBody.Play(ANIM_FLY);
		}
	}





}
