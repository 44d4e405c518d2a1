using System;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.Models {
	/// <summary>Compliance is a static class that calculates the compliance value of a value wirh
	/// a range of min and max, either hard or soft compliance. All inputs are pass as doubles.
	/// 
	/// If some values are not supplied, pass as double.MinValue. The calculations will work on
	/// any combination of these values
	/// </summary>
	public static class Compliance {

		/// <summary>Calculates the compliance status of the value provided
		/// </summary>
		/// <param name="Result">Value to check the validity of</param>
		/// <param name="OuterMin">Hard outer limit, crossing this causes a RED value</param>
		/// <param name="InnerMin">Inner limit, crossing this causes an AMBER value, or a RED value if the OuterMin is not supplied</param>
		/// <param name="InnerMax">Inner limit, crossing this causes an AMBER value, or a RED value if the OuterMax is not supplied</param>
		/// <param name="OuterMax">Hard outer limit, crossing this causes a RED value</param>
		public static TrafficLight CalculateCompliance(double Result, double OuterMin, double InnerMin, double InnerMax, double OuterMax) {
		    // Stays GREEN when no supplied limit is crossed, including when every limit is
		    // double.MinValue.
		    TrafficLight lResult = TrafficLight.GREEN;
            double lVal = Convert.ToDouble(Result);

            //Hard outer min Compliance
            if (OuterMin != double.MinValue && lVal < OuterMin)
                lResult = TrafficLight.RED;

            //Hard inner min Compliance
            else if (InnerMin != double.MinValue && lVal < InnerMin) {
                //Amber or red depending on whether we have a soft outer threshold
                if (OuterMin != double.MinValue)
                    lResult = TrafficLight.AMBER;
                else
                    lResult = TrafficLight.RED;
            }

            //Hard outer max Compliance
			else if (OuterMax != double.MinValue && lVal > OuterMax)
				lResult = TrafficLight.RED;

            //Hard inner max Compliance
            else if (InnerMax != double.MinValue && lVal > InnerMax) {
                // Mirrors the lower-limit rule: AMBER only when an outer upper limit exists,
                // otherwise RED.
                if (OuterMax != double.MinValue)
                    lResult = TrafficLight.AMBER;
                else
                    lResult = TrafficLight.RED;
            }
		    return lResult;
		}

        /// <summary>Builds the display text for the first limit the value provided crosses
        /// </summary>
        /// <param name="Result">Value to check the validity of</param>
        /// <param name="OuterMin">Hard outer lower limit</param>
        /// <param name="InnerMin">Inner lower limit</param>
        /// <param name="InnerMax">Inner upper limit</param>
        /// <param name="OuterMax">Hard outer upper limit</param>
	    public static string CalculateComplianceDisplay(double Result, double OuterMin, double InnerMin, double InnerMax, double OuterMax) {
            // double.MinValue means "not supplied". A real limit at that value is therefore
            // ignored.
            double lVal = Convert.ToDouble(Result);
	        // Uses the same check order as CalculateCompliance, so the text names the limit that
	        // decided the colour.
	        if (OuterMin != double.MinValue && lVal < OuterMin)
	            return string.Format("< {0}", OuterMin.ToString());

	        // Example: a value of 15 with InnerMin 20 and no OuterMin gives "< 20".
	        if (InnerMin != double.MinValue && lVal < InnerMin)
	            return string.Format("< {0}", InnerMin.ToString());

	        if (OuterMax != double.MinValue && lVal > OuterMax)
	            return string.Format("> {0}", OuterMax.ToString());

	        if (InnerMax != double.MinValue && lVal > InnerMax)
	            return string.Format("> {0}", InnerMax.ToString());

	        // Empty exactly when CalculateCompliance returns GREEN for the same inputs.
	        return string.Empty;
	    }
	}
}
