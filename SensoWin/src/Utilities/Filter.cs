/*
 * Filters a channel's samples in place with a second-order recursive filter: low-pass (eTP),
 * high-pass (eHP), band-pass (eBP) or band-stop (eBS). filterChannel checks the cut-off
 * frequencies against getFMax, computes coefficients into static fields from the cut-offs and the
 * sample interval, runs the same recurrence over the actual, minimum and maximum lists, and sets
 * Filtered. The coefficients are shared static state, so calcCoefficients must run before filter,
 * and all calls in the process use the same fields.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace SensoWin.Utilities {

	public static class Filter {
		public enum Type { eTP, eHP, eBP, eBS };

		/// <summary>
		/// Filterkoeifizienten
		/// </summary>
		private static double a0, a1, a2,
									b1, b2;

		/// <summary>
		/// Konstanten der gewählten Filter, nur für Butterworth
		/// </summary>
		private const double KA1 = 1.090871211,
								 KB1 = 0.1;

		/// <summary>
		/// Filterung des Messkanals
		/// </summary>
		/// <param name="type">Filtertyp</param>
		/// <param name="channel">Messkanal</param>
		/// <param name="fLow">untere Grenzfrequenz</param>
		/// <param name="fHigh">obere Grenzfrequenz</param>
		/// <returns>true: alles OK, false: Fehler bei Parameterübergabe</returns>
		public static bool filterChannel(Type type, DataClasses.Channel channel, double fLow, double fHigh) {
			if (checkParams(type, channel, fLow, fHigh)) {
				calcCoefficients(type, fLow, fHigh, channel.interval / 1000.0);

				filter(type, channel.actValues);
				filter(type, channel.minValues);
				filter(type, channel.maxValues);

				channel.Filtered = true;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ergibt die maximal zulässige Frequenz.
		/// </summary>
		public static double getFMax(Type type, DataClasses.Channel channel) {
			// interval is taken in milliseconds: 10 ms gives 1 / 0.04 = 25 Hz, half the Nyquist
			// frequency of a 100 Hz sample rate. An interval of 0 gives positive infinity, so
			// every positive cut-off passes.
			return 1.0 / (4 * channel.interval / 1000.0);
		}

		public static bool checkParams(Type type, DataClasses.Channel channel, double fLow, double fHigh) {
			double fMax = getFMax(type, channel);
			bool res = false;
			// Low-pass uses only fHigh and high-pass only fLow; both band types need 0 < fLow <
			// fHigh <= fMax. NaN inputs fail every comparison and return false.
			switch (type) {
				case Type.eTP: {
						res = fHigh > 0.0 && fHigh <= fMax;
						break;
					}
				case Type.eHP: {
						res = fLow > 0.0 && fLow <= fMax;
						break;
					}
				case Type.eBP: {
						res = fLow > 0.0 && fHigh <= fMax && fLow < fHigh;
						break;
					}
				case Type.eBS: {
						res = fLow > 0.0 && fHigh <= fMax && fLow < fHigh;
						break;
					}
			}
			return res;
		}

		/// <summary>
		/// Filterungsroutine
		/// </summary>
		/// <param name="type">Filtertyp</param>
		/// <param name="data">zu filternde Daten</param>
		private static void filter(Type type, List<double> data) {
			// The mean of at most the first 30 samples sets the starting state. Lists with fewer
			// than two samples are left unchanged, and an empty list skips the division.
			double mean = 0.0;
			double x_1 = 0.0,
				x_2 = 0.0;

			int i = 0;
			while (i < 30 && i < data.Count) {
				mean += data[i];
				i++;
			}
			if (i > 0)
				mean /= i;

			// The first two outputs are set so the recurrence starts near its steady state:
			// low-pass starts at the mean, high-pass removes the mean, band-pass starts at zero,
			// and band-stop keeps the raw values.
			if (data.Count >= 2) {
				x_2 = data[0];
				x_1 = data[1];
				switch (type) {
					case Type.eTP: {
							data[0] = mean;
							data[1] = mean;
							break;
						}
					case Type.eHP: {
							data[0] -= mean;
							data[1] -= mean;
							break;
						}
					case Type.eBP: {
							data[0] = 0.0;
							data[1] = 0.0;
							break;
						}
					case Type.eBS: {
							data[0] = data[0];
							data[1] = data[1];
							break;
						}
				}
			}

			// Applies y[n] = a0·x[n] + a1·x[n-1] + a2·x[n-2] − b1·y[n-1] − b2·y[n-2]. The raw
			// inputs are kept in x_1 and x_2 because data is overwritten with outputs as the loop
			// goes.
			for (int i0 = 2; i0 < data.Count; i0++) {
				double act = data[i0];
				data[i0] = a0 * act + a1 * x_1 + a2 * x_2
						 - b1 * data[i0 - 1] - b2 * data[i0 - 2];
				x_2 = x_1;
				x_1 = act;
			}
		}

		/// <summary>
		/// Verglichsung der Filterkoeffizienten
		/// </summary>
		/// <param name="type">Filtertyp</param>
		/// <param name="fLow">untere Grenzfrequenz</param>
		/// <param name="fHigh">obere Grenzfrequenz</param>
		/// <param name="tsp">Sprungzeit</param>
		private static void calcCoefficients(Type type, double fLow, double fHigh, double tsp) {
			// tsp is the sample spacing in seconds, and omega0 = 1/tan(π·f·tsp) is the pre-warped
			// frequency of the bilinear transform.
			double omega0, q;
			switch (type) {
				case Type.eTP: {
						omega0 = 1.0
						       / Math.Tan(Math.PI * fHigh * tsp);
						a0 = 1.0
						   / (1.0 + KA1 * omega0 + KB1 * omega0 * omega0);
						a1 = 2.0
						   * a0;
						a2 = a0;
						b1 = 2.0 * ((1.0 - KB1 * omega0 * omega0)
						          / (1.0 + KA1 * omega0 + KB1 * omega0 * omega0));
						b2 = (1.0 - KA1 * omega0 + KB1 * omega0 * omega0)
						   / (1.0 + KA1 * omega0 + KB1 * omega0 * omega0);
						break;
					}
				case Type.eHP: {
						omega0 = 1.0
						       / Math.Tan(Math.PI * fLow * tsp);
						a0 = omega0 * omega0
						   / (KB1 + KA1 * omega0 + omega0 * omega0);
						a1 = -2.0 * a0;
						a2 = a0;
						b1 = 2.0 * ((KB1 - omega0 * omega0)
						          / (KB1 + KA1 * omega0 + omega0 * omega0));
						b2 = (KB1 - KA1 * omega0 + omega0 * omega0)
						   / (KB1 + KA1 * omega0 + omega0 * omega0);
						break;
					}
				case Type.eBP: {
						// The band types centre on the geometric mean, and q is the centre divided
						// by the bandwidth, capped at 20: fLow 10 and fHigh 40 give a centre of 20
						// and q ≈ 0.667.
						omega0 = 1.0
						       / Math.Tan(Math.PI * Math.Sqrt(fLow * fHigh) * tsp);
						q = Math.Min(20.0,
									 Math.Sqrt(fLow * fHigh) / (fHigh - fLow));
						a0 = omega0 / q
						   / (1.0 + omega0 / q + omega0 * omega0);
						a1 = 0.0;
						a2 = -a0;
						b1 = 2.0 * ((1.0 - omega0 * omega0)
						          / (1.0 + omega0 / q + omega0 * omega0));
						b2 = (1.0 - omega0 / q + omega0 * omega0)
						   / (1.0 + omega0 / q + omega0 * omega0);
						break;
					}
				case Type.eBS: {
						omega0 = 1.0
						       / Math.Tan(Math.PI * Math.Sqrt(fLow * fHigh) * tsp);
						q = Math.Min(20.0,
									 Math.Sqrt(fLow * fHigh) / (fHigh - fLow));
						a0 = (1.0 + omega0 * omega0)
						   / (1.0 + omega0 / q + omega0 * omega0);
						a2 = a0;
						b1 = 2.0 * ((1.0 - omega0 * omega0)
						          / (1.0 + omega0 / q + omega0 * omega0));
						// For band-stop, the x[n-1] coefficient equals b1.
						a1 = b1;
						b2 = (1.0 - omega0 / q + omega0 * omega0)
						   / (1.0 + omega0 / q + omega0 * omega0);
						break;
					}
			}
		}
	}
}
