// Replacement for the NGUI widgets that the scripts use (UIWidget, UISprite, UILabel, UIFont,
// UISlider, UIPanel), written from their callers: the widgets keep their state, and UIFont
// wraps text by a fixed width per character.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Transform cachedTransform { get { return transform; } }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;
	public int lineWidth;
	public int maxLineCount;
	public UIFont.SymbolStyle symbolStyle;
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None }

	/// <summary>The width of every character.</summary>
	public float charWidth = 10f;

	/// <summary>
	/// Breaks the text at spaces so that no line is wider than maxWidth (a longer word is cut), and
	/// keeps at most maxLineCount lines when that is above 0.
	/// </summary>
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle)
	{
		int perLine = Mathf.Max(1, (int)(maxWidth / charWidth));
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Split('\n'))
		{
			string line = null;
			foreach (string word in paragraph.Split(' '))
			{
				if (line != null && line.Length + 1 + word.Length <= perLine)
				{
					line += " " + word;
					continue;
				}
				if (line != null) lines.Add(line);
				line = word;
				for (; line.Length > perLine; line = line.Substring(perLine)) lines.Add(line.Substring(0, perLine));
			}
			lines.Add(line);
		}
		if (maxLineCount > 0 && lines.Count > maxLineCount) lines.RemoveRange(maxLineCount, lines.Count - maxLineCount);
		return string.Join("\n", lines);
	}
}

public class UISlider : MonoBehaviour
{
	float mValue;

	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp(value, 0f, 1f); } }
}

public class UIPanel : MonoBehaviour { }
