// Stand-in for NGUI's UILabel (text widget with [url=...] links) and NGUIText.Alignment.
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ResizeHeight }

	public string text = "";
	public FontStyle fontStyle;
	public UnityEngine.Object font;
	public Font trueTypeFont;
	public int fontSize = 16;
	public Overflow overflowMethod;
	public NGUIText.Alignment alignment;
	public int spacingX, spacingY;
	public bool autoResizeBoxCollider;

	// Markup that takes no room: [rrggbb], [rrggbbaa], [-], [b] [i] [u] [s] [c] [sub] [sup] and their closings, [url=...] and [/url].
	static readonly Regex Tag = new Regex(@"\G\[(-|[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|/?[biusc]|/?sub|/?sup|/url|url=[^\]]*)\]");

	// Text layout of the stand-in: fixed-width characters, width fontSize * 0.5; lines (split at '\n' only,
	// no wrapping) fontSize + spacingY apart; the top-left corner of the first character is the transform's
	// world position. So character c (0-based, markup not counted) of line n covers x in
	// [pos.x + c*w, pos.x + (c+1)*w) and y in (pos.y - (n+1)*h, pos.y - n*h].
	// Returns the url of the [url=...] link under worldPos, or null.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		if (string.IsNullOrEmpty(text)) return null;
		Vector3 p = transform.position;
		float w = fontSize * 0.5f, h = fontSize + spacingY;
		float dx = worldPos.x - p.x, dy = p.y - worldPos.y;
		if (dx < 0 || dy < 0) return null;
		int col = Mathf.FloorToInt(dx / w), line = Mathf.FloorToInt(dy / h), c = 0, n = 0;
		string url = null;
		for (int i = 0; i < text.Length; i++)
		{
			Match m = Tag.Match(text, i);
			if (m.Success)
			{
				string t = m.Groups[1].Value;
				if (t.StartsWith("url=")) url = t.Substring(4); else if (t == "/url") url = null;
				i += m.Length - 1;
			}
			else if (text[i] == '\n') { n++; c = 0; }
			else if (n == line && c++ == col) return url;
		}
		return null;
	}
}

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right }
}
