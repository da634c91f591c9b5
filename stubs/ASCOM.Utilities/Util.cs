// Stand-in for the observatory utilities library, which no package registry here serves: only the members the simulator calls.
using System;

namespace ASCOM.Utilities
{
	public class Util : IDisposable
	{
		/// <summary>
		/// Dew point in °C from relative humidity in % and air temperature in °C (Magnus formula).
		/// </summary>
		public double Humidity2DewPoint(double humidity, double ambientTemp)
		{
			const double b = 17.62, c = 243.12;
			double gamma = Math.Log(humidity / 100.0) + b * ambientTemp / (c + ambientTemp);
			return c * gamma / (b - gamma);
		}

		public void Dispose()
		{
		}
	}
}
