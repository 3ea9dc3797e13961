/*
 * Strips every paired color tag from a string once, then reveals the plain text one character per
 * call, rebuilding it with tags. InitData records, for each colored run, its opening tag, its
 * start in the stripped text and its length. GetDisplayString appends the next character to a
 * shared builder. It wraps that character in its run's opening tag and the closing tag when the
 * character falls inside a run. After the last character, IsEnd turns true and further calls
 * return the finished string unchanged. Calling InitData again clears all of this state.
 */
using System.Collections.Generic;
using System.Text;

namespace Common
{
	public class ColorTextHelper
	{
		private int m_CurrentPos;
		private bool m_IsEnd;

		private readonly string m_ColorEndString = "</color>";
		private readonly string m_ColorStartString = "<color";

		private List<int> m_StartIndexList = new List<int>();
		private List<int> m_ColorStringLengthList = new List<int>();
		private List<string> m_ColorList = new List<string>();

		private string m_DisplayString = string.Empty;
		private StringBuilder m_StrBuilder = new StringBuilder();

		private void ResetData()
		{
			m_CurrentPos = 0;
			m_IsEnd = false;

			m_StartIndexList.Clear();
			m_ColorStringLengthList.Clear();
			m_ColorList.Clear();

			m_StrBuilder.Remove(0, m_StrBuilder.Length);
		}

		public void InitData(string str)
		{
			ResetData();

			m_DisplayString = str;
			int colorStartIndex = m_DisplayString.IndexOf(m_ColorStartString); //检测<color>
			int colorEndIndex = m_DisplayString.IndexOf(m_ColorEndString); //</color>

			int endPos;
			int colorStringLength = 0;

			while (colorStartIndex > -1 && colorEndIndex > -1)
			{
				// Example: in "a<color=red>bc</color>d" the tag starts at 1, its '>' is at 11 and
				// the closing tag at 14, so the run length is 14 - 11 - 1 = 2.
				endPos = m_DisplayString.IndexOf(">", colorStartIndex);
				colorStringLength = colorEndIndex - endPos - 1;

				// The opening tag, including its attribute text, is stored so that each revealed
				// character can be wrapped in the same color.
				m_ColorList.Add(m_DisplayString.Substring(colorStartIndex, endPos - colorStartIndex + 1));
				// Earlier tags are already removed, so this index points at the run's first
				// character in the stripped text, 1 for the "b" in the example.
				m_StartIndexList.Add(colorStartIndex);
				m_ColorStringLengthList.Add(colorStringLength);

				
				// The closing tag is removed first because it lies after the opening tag, so
				// removing it leaves colorStartIndex valid; the other order would shift it.
				m_DisplayString = m_DisplayString.Remove(colorEndIndex, m_ColorEndString.Length);
				m_DisplayString = m_DisplayString.Remove(colorStartIndex, endPos - colorStartIndex + 1);
				colorStartIndex = m_DisplayString.IndexOf(m_ColorStartString);
				colorEndIndex = m_DisplayString.IndexOf(m_ColorEndString);
			}
		}

		public string GetDisplayString()
		{
			if (m_IsEnd)
			{
				return m_StrBuilder.ToString();
			}
			
			if (m_StartIndexList.Count > 0)
			{
				bool isNumeric = true;
				
				for (int i = 0; i < m_StartIndexList.Count; i++)
				{
					// Runs are stored in text order; runs that end at or before the current
					// position are skipped.
					if (m_CurrentPos >= m_StartIndexList[i] + m_ColorStringLengthList[i])
					{
						continue;
					}
					// The first run not yet passed holds the character only if its start has been
					// reached; otherwise the character falls before it and stays plain.
					if (m_CurrentPos >= m_StartIndexList[i])
					{
						m_StrBuilder.Append(m_ColorList[i]);
						m_StrBuilder.Append(m_DisplayString[m_CurrentPos]);
						m_StrBuilder.Append(m_ColorEndString);

						isNumeric = false;
						break;
					}
				}
				
				// For the example text "abcd", the calls return "a", then "a<color=red>b</color>",
				// then the same with "<color=red>c</color>" added, then with "d" added.
				if (isNumeric)
				{
					m_StrBuilder.Append(m_DisplayString[m_CurrentPos]);
				}
			}
			else
			{
				m_StrBuilder.Append(m_DisplayString[m_CurrentPos]);
			}

			++m_CurrentPos;
			// Set once the position passes the last stripped character; from then on the early
			// return at the top applies.
			m_IsEnd = m_CurrentPos >= m_DisplayString.Length;
			return m_StrBuilder.ToString();
		}

		public bool IsEnd()
		{
			return m_IsEnd;
		}
	}
}
