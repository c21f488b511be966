using System;
using System.Collections.Generic;
using System.Globalization;
using SensoWin.DataClasses;
using SensoWin.Utilities;
using Calculation = System.Func<System.Func<SensoWin.DataClasses.Channel, double>, double>;

namespace SensoWin.ViewClasses
{
	/// <summary>
	/// Calculated channels (inputType "CALC"). The formula is an arithmetic expression of numbers
	/// and channel short names with + - * / and brackets, e.g. "(A1 + A2) / 2" or "A1 * 1.5 - 3".
	/// </summary>
	public partial class DlgCalcChannelProperties
	{
		/// <summary>
		/// Checks the formula of the channel at channelIndex. sourceChannelIndex is the first
		/// channel the formula reads from; for a wrong formula, or one that reads no other channel,
		/// it is the channel itself, so callers find nothing to extend.
		/// </summary>
		public static bool CheckFormula(Measurement m, int channelIndex, string formula, out int sourceChannelIndex)
		{
			FormulaParser parser = new FormulaParser(m, formula);
			sourceChannelIndex = channelIndex;
			if (parser.Parse() == null || parser.sources.Count == 0 || parser.sources.Contains(channelIndex))
			{
				return false;
			}
			sourceChannelIndex = parser.sources[0];
			return true;
		}

		/// <summary>
		/// Appends count values to calcChannel, calculated sample by sample from its source
		/// channels in the units vo shows them in; without append the channel is rebuilt from its
		/// first sample. Min and max come from the sources' min and max lists where these exist.
		/// </summary>
		public static void BuildChannel(Measurement m, Channel calcChannel, int count, bool append, MeasurementViewingOptions vo)
		{
			FormulaParser parser = new FormulaParser(m, calcChannel.formula);
			Calculation calc = parser.Parse();
			if (calc == null || parser.sources.Contains(m.channels.IndexOf(calcChannel)))
			{
				return;
			}
			if (!append)
			{
				calcChannel.actValues.Clear();
				calcChannel.minValues.Clear();
				calcChannel.maxValues.Clear();
			}

			for (int i = calcChannel.actValues.Count, end = i + count; i < end; i++)
			{
				if (!parser.sources.TrueForAll(s => m.channels[s].actValues.Count > i))
				{
					break;
				}
				calcChannel.actValues.Add(calc(ch => viewValue(ch.actValues[i], ch, vo)));
				if (parser.sources.TrueForAll(s => m.channels[s].minValues.Count > i && m.channels[s].maxValues.Count > i))
				{
					// A formula like "-A1" turns the sources' minimum into the result's maximum.
					double fromMin = calc(ch => viewValue(ch.minValues[i], ch, vo));
					double fromMax = calc(ch => viewValue(ch.maxValues[i], ch, vo));
					calcChannel.minValues.Add(Math.Min(fromMin, fromMax));
					calcChannel.maxValues.Add(Math.Max(fromMin, fromMax));
				}
			}
		}

		private static double viewValue(double value, Channel ch, MeasurementViewingOptions vo)
		{
			string unit = vo.getViewingUnit(ch);
			return (unit == ch.Unit) ? value : UnitConverter.convertValue(value, ch.Unit, unit);
		}

		/// <summary>
		/// Recursive descent parser that turns the formula into a calculation over a value getter;
		/// sources lists the indexes of the channels read, in the order they appear.
		/// </summary>
		private class FormulaParser
		{
			private readonly Measurement m_measurement;
			private readonly string m_text;
			private int m_pos;
			public readonly List<int> sources = new List<int>();

			public FormulaParser(Measurement measurement, string text)
			{
				m_measurement = measurement;
				m_text = text ?? "";
			}

			/// <summary>
			/// Returns null when the formula is wrong or names an unknown channel.
			/// </summary>
			public Calculation Parse()
			{
				try
				{
					Calculation calc = Sum();
					return (Peek() == '\0') ? calc : null;
				}
				catch (FormatException)
				{
					return null;
				}
			}

			private char Peek()
			{
				while (m_pos < m_text.Length && char.IsWhiteSpace(m_text[m_pos]))
				{
					m_pos++;
				}
				return (m_pos < m_text.Length) ? m_text[m_pos] : '\0';
			}

			private Calculation Sum()
			{
				Calculation left = Product();
				while (Peek() == '+' || Peek() == '-')
				{
					char op = m_text[m_pos++];
					Calculation l = left, r = Product();
					left = (op == '+') ? (Calculation)(v => l(v) + r(v)) : (v => l(v) - r(v));
				}
				return left;
			}

			private Calculation Product()
			{
				Calculation left = Factor();
				while (Peek() == '*' || Peek() == '/')
				{
					char op = m_text[m_pos++];
					Calculation l = left, r = Factor();
					left = (op == '*') ? (Calculation)(v => l(v) * r(v)) : (v => l(v) / r(v));
				}
				return left;
			}

			private Calculation Factor()
			{
				char c = Peek();
				int start = m_pos;
				if (c == '-' || c == '+')
				{
					m_pos++;
					Calculation f = Factor();
					return (c == '-') ? (Calculation)(v => -f(v)) : f;
				}
				if (c == '(')
				{
					m_pos++;
					Calculation f = Sum();
					if (Peek() != ')')
					{
						throw new FormatException();
					}
					m_pos++;
					return f;
				}
				if (char.IsDigit(c) || c == '.')
				{
					while (m_pos < m_text.Length && (char.IsDigit(m_text[m_pos]) || m_text[m_pos] == '.'))
					{
						m_pos++;
					}
					double number = double.Parse(m_text.Substring(start, m_pos - start), CultureInfo.InvariantCulture);
					return v => number;
				}
				if (char.IsLetter(c))
				{
					while (m_pos < m_text.Length && (char.IsLetterOrDigit(m_text[m_pos]) || m_text[m_pos] == '_'))
					{
						m_pos++;
					}
					string name = m_text.Substring(start, m_pos - start);
					int index = m_measurement.channels.FindIndex(ch => string.Equals(ch.short_name, name, StringComparison.OrdinalIgnoreCase));
					if (index < 0)
					{
						throw new FormatException();
					}
					if (!sources.Contains(index))
					{
						sources.Add(index);
					}
					Channel source = m_measurement.channels[index];
					return v => v(source);
				}
				throw new FormatException();
			}
		}
	}
}
