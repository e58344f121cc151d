/*
 * Breaks text into lines that fit per-line widths measured with a glyph table. Split turns the
 * text into words and newline markers, and Wrap measures each one and fills lines greedily.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class MarketUI_WrapText
{
	private static float GetCharWidth(char c, ref Font font)
	{
		int num = -1;
		for (int i = 0; i < font.IDs.Length; i++)
		{
			if (font.IDs[i] == c)
			{
				num = i;
				break;
			}
		}
		if (num < 0)
		{
			return 0f;
		}
		// Characters not in the table measure zero; a found character's width is the z component
		// of its VSs entry.
		return font.VSs[num].z;
	}

	private static List<string> Split(string text)
	{
		List<string> list = new List<string>();
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\n')
			{
				list.Add(stringBuilder.ToString());
				stringBuilder = new StringBuilder();
				list.Add("\n");
			}
			else if (c == ' ')
			{
				list.Add(stringBuilder.ToString());
				stringBuilder = new StringBuilder();
			}
			else
			{
				stringBuilder.Append(c);
			}
		}
		if (stringBuilder.ToString() != string.Empty)
		{
			list.Add(stringBuilder.ToString());
		}
		return list;
	}

	/// <summary>
	/// width holds one limit per line, and lines past its end reuse the last limit. With every
	/// glyph 1 wide, scale 1 and width {5}, 'ab cd ef' gives 'ab cd' (2 + 3 = 5 fits) and 'ef' (2 +
	/// 6 exceeds 5).
	/// </summary>
	public static void Wrap(string text, float[] width, float scale, Font font, out List<string> lines)
	{
		lines = new List<string>();
		List<string> list = MarketUI_WrapText.Split(text);
		int count = list.Count;
		List<float> list2 = new List<float>(count);
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] == "\n")
			{
				list2.Add(-1f);
			}
			else
			{
				float num = 0f;
				for (int j = 0; j < list[i].Length; j++)
				{
					num += MarketUI_WrapText.GetCharWidth(list[i][j], ref font) * scale;
				}
				list2.Add(num);
			}
		}
		string text2 = string.Empty;
		float num2 = 0f;
		// The width of 'A' stands in for the space added after each word.
		float charWidth = MarketUI_WrapText.GetCharWidth('A', ref font) * scale;
		for (int k = 0; k < list.Count; k++)
		{
			// A word always fits an empty line, so a word wider than the limit gets a line of its
			// own.
			if (list2[k] + num2 <= width[MathUtil.Min(lines.Count, width.Length - 1)] || num2 == 0f)
			{
				if (list2[k] > -1f)
				{
					if (k < list.Count)
					{
						text2 = text2 + list[k] + ' ';
					}
					else
					{
						text2 += list[k];
					}
					num2 += list2[k] + charWidth;
				}
				else
				{
					// A newline fills the line, so the next word forces a break.
					num2 = width[MathUtil.Min(lines.Count, width.Length - 1)];
				}
			}
			else
			{
				if (text2[text2.Length - 1] == ' ')
				{
					text2 = text2.Remove(text2.Length - 1);
				}
				lines.Add(text2);
				text2 = string.Empty;
				num2 = 0f;
				// Retries the same word on the new line.
				k--;
			}
		}
		if (text2 != string.Empty)
		{
			if (text2[text2.Length - 1] == ' ')
			{
				text2 = text2.Remove(text2.Length - 1);
			}
			lines.Add(text2);
		}
	}
}
