/// <summary>
/// One cell of a content row: the element and how much of the row's width it takes. A Fixed cell
/// is quotient units wide, a Minimum cell as wide as its element, and Dynamic cells share what is
/// left in proportion to their quotients.
/// </summary>
public class ContentConf
{
	private IContentElement element;

	private float quotient;

	private ContentQuotientType type;

	public ContentConf(IContentElement element, float quotient = 1f, ContentQuotientType type = ContentQuotientType.Dynamic)
	{
		this.element = element;
		this.quotient = quotient;
		this.type = type;
	}

	public IContentElement Element
	{
		get { return element; }
	}

	public float Quotient
	{
		get { return quotient; }
	}

	public ContentQuotientType Type
	{
		get { return type; }
	}
}
