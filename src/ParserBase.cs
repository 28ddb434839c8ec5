using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Reads grouped "name = value" text and reports groups and assignments to the subclass.
/// A group is "name { ... }"; a value is true or false, a number, or text ("quoted" or a single word).
/// '#' starts a comment that runs to the end of the line.
/// </summary>
public abstract class ParserBase
{
	public void Parse(string text)
	{
		List<string> tokens = Tokenize(text);
		Stack<string> groups = new Stack<string>();
		for (int i = 0; i < tokens.Count; i++)
		{
			if (tokens[i] == "}")
			{
				if (groups.Count == 0)
				{
					OnError("Unexpected '}'");
					return;
				}
				OnCloseGroup(groups.Pop());
			}
			else if (i + 1 < tokens.Count && tokens[i + 1] == "{")
			{
				groups.Push(tokens[i]);
				OnOpenGroup(tokens[i]);
				i++;
			}
			else if (i + 2 < tokens.Count && tokens[i + 1] == "=")
			{
				Assign(tokens[i], tokens[i + 2]);
				i += 2;
			}
			else
			{
				OnError("Unexpected '" + tokens[i] + "'");
				return;
			}
		}
		if (groups.Count > 0)
		{
			OnError("Group '" + groups.Peek() + "' is not closed");
		}
	}

	private void Assign(string varName, string value)
	{
		float number;
		if (value.StartsWith("\""))
		{
			OnAssign(varName, value.Substring(1));
		}
		else if (value == "true" || value == "false")
		{
			OnAssign(varName, value == "true");
		}
		else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			OnAssign(varName, number);
		}
		else
		{
			OnAssign(varName, value);
		}
	}

	/// <summary>
	/// Quoted text keeps its opening quote, so it never reads as a brace or a bool.
	/// </summary>
	private static List<string> Tokenize(string text)
	{
		List<string> tokens = new List<string>();
		int i = 0;
		while (i < text.Length)
		{
			char c = text[i];
			if (char.IsWhiteSpace(c))
			{
				i++;
			}
			else if (c == '#')
			{
				while (i < text.Length && text[i] != '\n')
				{
					i++;
				}
			}
			else if (c == '{' || c == '}' || c == '=')
			{
				tokens.Add(c.ToString());
				i++;
			}
			else if (c == '"')
			{
				int end = text.IndexOf('"', i + 1);
				if (end < 0)
				{
					end = text.Length;
				}
				tokens.Add(text.Substring(i, end - i));
				i = end + 1;
			}
			else
			{
				int start = i;
				while (i < text.Length && !char.IsWhiteSpace(text[i]) && "{}=\"#".IndexOf(text[i]) < 0)
				{
					i++;
				}
				tokens.Add(text.Substring(start, i - start));
			}
		}
		return tokens;
	}

	protected abstract void OnOpenGroup(string group);

	protected abstract void OnCloseGroup(string group);

	protected abstract void OnAssign(string varName, bool value);

	protected abstract void OnAssign(string varName, string value);

	protected abstract void OnAssign(string varName, float value);

	protected abstract void OnError(string error);
}
