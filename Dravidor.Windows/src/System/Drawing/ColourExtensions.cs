using System;
using System.Windows.Forms;

namespace System.Drawing
{
	/// <summary>
	/// Provides extra functionality for System.Drawing.Color.
	/// </summary>
	public static class ColourExtensions
	{
		/// <summary>
		/// Mixes a color with the SystemColors.Highlight value (at a percentage related to the given state).
		/// </summary>
		public static Color Mix(this Color value, Dravidor.Windows.ThemeHelperState state)
		{
			// The mix strength comes from the theme state, so every control that shades a colour
			// for the same state ends up with matching tints.
			var percent = Dravidor.Windows.ThemeHelper.ToBackColourMixPercentage(state);
			return value.Mix(SystemColors.Highlight, percent);
		}

		/// <summary>
		/// Mixes a color with another color (at a percentage related to the given state).
		/// </summary>
		public static Color Mix(this Color value, Color colour, Dravidor.Windows.ThemeHelperState state)
		{
			var percent = Dravidor.Windows.ThemeHelper.ToBackColourMixPercentage(state);
			return value.Mix(colour, percent);
		}

		/// <summary>
		/// Mixes a color with another color.
		/// </summary>
		/// <param name="percentage">The percentage that the colour should be changed (0.0f to 1.0f).</param>
		public static Color Mix(this Color value, Color colour, float percentage)
		{
			// Out-of-range percentages are clamped rather than rejected, so the blended channels
			// always stay within 0 to 255.
			if (percentage < 0.0f) percentage = 0.0f;
			if (percentage > 1.0f) percentage = 1.0f;

			var inversePercentage = 1.0f - percentage;


			// Each channel, alpha included, is a straight linear blend: 0.0 returns the original
			// colour and 1.0 returns the other colour, e.g. R 200 mixed with R 100 at 0.25 gives
			// 200*0.75 + 100*0.25 = 175.
			var a = (Int32)Math.Round((value.A * inversePercentage) + (colour.A * percentage));
			var r = (Int32)Math.Round((value.R * inversePercentage) + (colour.R * percentage));
			var g = (Int32)Math.Round((value.G * inversePercentage) + (colour.G * percentage));
			var b = (Int32)Math.Round((value.B * inversePercentage) + (colour.B * percentage));
			return Color.FromArgb(a, r, g, b);
		}

		/// <summary>
		/// A few pertinent HSL (Hue, Saturation, and Luminance) values abstracted nicely away.
		/// http://en.wikipedia.org/wiki/HSV_color_space
		/// http://en.wikipedia.org/wiki/HSL_color_space
		/// </summary>
		public class HSL
		{
			private double m_hue = 0.0;
			private double m_saturation = 0.0;
			private double m_luminance = 0.0;

			/// <summary>
			/// Hue factor in the range of 0 to 1.
			/// </summary>
			public double H
			{
				get { return m_hue; }
				set
				{
					// All three setters clamp to 0..1 instead of throwing, so callers that
					// multiply or add to a component can never push it out of range.
					if (value > 1)
						value = 1;
					else
						if (value < 0)
							value = 0;
					m_hue = value;
				}
			}

			/// <summary>
			/// Saturation factor in the range of 0 to 1.
			/// </summary>
			public double S
			{
				get { return m_saturation; }
				set
				{
					if (value > 1)
						value = 1;
					else
						if (value < 0)
							value = 0;
					m_saturation = value;
				}
			}

			/// <summary>
			/// Luminance factor in the range of 0 to 1.
			/// </summary>
			public double L
			{
				get { return m_luminance; }
				set
				{
					if (value > 1)
						value = 1;
					else
						if (value < 0)
							value = 0;
					m_luminance = value;
				}
			}
		}

		/// <summary>
		/// Change a colour by setting the luminance.
		/// </summary>
		/// <param name="value">The RGB color value.</param>
		public static Color SetBrightness(this Color value, double brightness)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.L = brightness;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Change a colour by modifying the luminance.
		/// </summary>
		public static Color ModifyBrightness(this Color value, double brightness)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			// Scaling by a factor above 1 can run past 1, but the L setter clamps it, so doubling
			// 0.7 gives 1.0 (white) rather than 1.4.
			hsl.L *= brightness;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <param name="luminancePercentage">The percentage value in the range of 0 - 100.</param>
		public static Color Lighten(this Color value, double luminancePercentage)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			// The percentage is converted to a 0..1 offset, e.g. 15 adds 0.15 to the luminance,
			// and the setter caps the result at 1.
			hsl.L = hsl.L + luminancePercentage / 100;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <param name="luminancePercentage">The percentage value in the range of 0 - 100.</param>
		public static Color Darken(this Color value, double luminancePercentage)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.L = hsl.L - luminancePercentage / 100;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Change a colour by setting the saturation.
		/// </summary>
		public static Color SetSaturation(this Color value, double saturation)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.S = saturation;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Change a colour by modifying the saturation.
		/// </summary>
		public static Color ModifySaturation(this Color value, double saturation)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.S *= saturation;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Change a colour by setting the hue.
		/// </summary>
		public static Color SetHue(this Color value, double hue)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.H = hue;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Change a colour by modifying the hue.
		/// </summary>
		public static Color ModifyHue(this Color value, double hue)
		{
			HSL hsl = ColourExtensions.RgbToHsl(value);
			hsl.H *= hue;
			return ColourExtensions.HslToRgb(hsl);
		}

		/// <summary>
		/// Converts an HSL color to RGB color.
		/// </summary>
		public static Color HslToRgb(HSL hsl)
		{
			double r = 0, g = 0, b = 0;
			// Zero luminance is always black whatever the hue, and zero saturation gives a grey
			// equal to the luminance, so both skip the hue calculation.
			if (hsl.L == 0) { r = g = b = 0; }
			else if (hsl.S == 0) { r = g = b = hsl.L; }
			else
			{
				double temp2 = hsl.L <= 0.5 ? hsl.L * (1.0 + hsl.S) : (hsl.L + hsl.S) - (hsl.L * hsl.S);
				double temp1 = 2.0 * hsl.L - temp2;
				// The red, green and blue components sample the hue a third of a turn apart, and
				// each sample is wrapped back into 0..1 below.
				double[] t3 = new double[] { hsl.H + 1.0 / 3.0, hsl.H, hsl.H - 1.0 / 3.0 };
				double[] clr = new double[] { 0, 0, 0 };
				for (int i = 0; i < 3; i++)
				{
					if (t3[i] < 0) t3[i]++;
					if (t3[i] > 1) t3[i]--;
					if (6.0 * t3[i] < 1.0) clr[i] = temp1 + (temp2 - temp1) * t3[i] * 6.0;
					else if (2.0 * t3[i] < 1.0) clr[i] = temp2;
					else if (3.0 * t3[i] < 2.0) clr[i] = (temp1 + (temp2 - temp1) * ((2.0 / 3.0) - t3[i]) * 6.0);
					else clr[i] = temp1;
				}
				r = clr[0];
				g = clr[1];
				b = clr[2];
			}
			// The result is always fully opaque and alpha is not carried through, so
			// round-tripping a translucent colour through HSL drops its transparency.
			return Color.FromArgb((Int32)(255 * r), (Int32)(255 * g), (Int32)(255 * b));
		}

		/// <summary>
		/// Converts an RGB color to an HSL color.
		/// </summary>
		public static HSL RgbToHsl(Color value)
		{
			HSL hsl = new HSL();
			// GetHue returns degrees from 0 to 360, so it is divided by 360 to fit the 0..1 range
			// that HSL expects.
			hsl.H = value.GetHue() / 360;
			hsl.L = value.GetBrightness();
			hsl.S = value.GetSaturation();
			return hsl;
		}
	}
}
