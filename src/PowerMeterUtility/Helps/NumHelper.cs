/*
 * Converts text to numbers with the invariant culture and returns 0 instead of throwing when
 * parsing fails. With the invariant culture "1.5" reads as 1.5 on any locale, and "1,5" falls back
 * to 0.
 */
using System;
using System.Globalization;

namespace PowerMeterUtility.Helps
{
    class NumHelper
    {
        /// <summary>
        /// 將字串轉換成double，不符合double格式則轉為0
        /// </summary>
        /// <param name="numStr">數字(double)的字串</param>
        /// <returns>數字</returns>
        public static double ToDouble(string numStr)
        {
            // Stays 0 when Parse throws, for example on null, an empty string or non-numeric text.
            double retNum = 0f;
            try
            {
                retNum = double.Parse(numStr, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch(Exception ex)
            {

            }
            return retNum;
        }

        /// <summary>
        /// 將字串轉換成float，不符合float格式則轉為0
        /// </summary>
        /// <param name="numStr">數字(float)的字串</param>
        /// <returns>數字</returns>
        public static float ToFloat(string numStr)
        {
            float retNum = 0f;
            try
            {
                retNum = float.Parse(numStr, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                
            }
            return retNum;
        }

        /// <summary>
        /// 將字串轉換成int
        /// </summary>
        /// <param name="numStr">數字(int)的字串</param>
        /// <returns>數字</returns>
        public static int ToInt(string numStr)
        {
            // Parses as double and then truncates toward zero: "3.9" gives 3, "-3.9" gives -3 and
            // "abc" gives 0.
            return (int)ToDouble(numStr);
        }
    }
}
