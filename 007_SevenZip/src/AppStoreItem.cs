using System.Text;
using UnityEngine;

/// <summary>
/// A product of the store, kept with the market item sold for real money (items sold for coins
/// have none). Until the store's answer comes the prices read "..."; formattedPrice is then the
/// plain amount ("0.99") and price the store's own text ("$0.99").
/// </summary>
public class AppStoreItem : MonoBehaviour
{
	public string ID = string.Empty;
	public string title = string.Empty;
	public string description = string.Empty;
	public string price = "...";
	public string formattedPrice = "...";
	public string currencyCode = string.Empty;

	public void CopyFromStoreProduct(GoogleSkuInfo info)
	{
		if (!string.IsNullOrEmpty(info.title))
			title = info.title;
		price = info.price;
		currencyCode = info.priceCurrencyCode;
		formattedPrice = Amount(info.price);
	}

	/// <summary>
	/// The digits of a price with '.' as the decimal point: "1,99 €" gives "1.99".
	/// </summary>
	private static string Amount(string price)
	{
		StringBuilder amount = new StringBuilder();
		if (price != null)
		{
			foreach (char c in price)
			{
				if (c >= '0' && c <= '9')
					amount.Append(c);
				else if ((c == '.' || c == ',') && amount.Length > 0)
					amount.Append('.');
			}
		}
		return amount.ToString().TrimEnd('.');
	}
}
