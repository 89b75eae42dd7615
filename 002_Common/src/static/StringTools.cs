/*
 * Static, stateless helpers for formatting and cleaning numeric text. SigTextBox, in the same
 * namespace, uses IsAlphabet to filter keys and RemoveZero and CutOffEfficacious when focus
 * leaves.
 */
using System;
using System.Text;

namespace Public.Controls
{
    /// <summary>
    /// 字符来处理函数类
    /// </summary>
    public class StringTools
    {
        /// <summary>
        /// 从double型切除小数后0的字符串
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static string DoubleToString(double dValue, int precision = 3)
        {
            char dot = '.';
            char[] c1 = new char[] { '0' };
            if(Math.Abs(dValue)< 0.00001)
                return "0";
            string str = dValue.ToString();
            str = dValue.ToString("G0");
            // The fixed-precision path runs only when the general format shows a dot. So 7.0 stays
            // "7", while 1.23456 with precision 3 becomes "1.235".
            if (str.IndexOf(dot) > 0)
            {
                string strFormat = string.Format("f{0}", precision);
                str = dValue.ToString(strFormat);
                if (str.IndexOf(dot) > 0)
                    str = str.TrimEnd(c1); //去掉后面无用的零
                str = str.TrimEnd(dot);//如小数点后全是零，则去掉小数点
            }

            return str;
        }

        /// <summary>
        /// 去掉数值数据带的单位
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveUnit(string str)
        {
            bool b = true;
            string str1 = "";
            // Example: "-12.5m" keeps "-12.5", while "m12" would keep nothing, so the original
            // text is returned.
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '.' & b)
                {
                    b = false;                    
                    continue;
                }
                else if (!char.IsDigit(str[i]) && !(i == 0 && str[i] == '-'))
                {
					if(i==1&&!b){
						str1 ="";
                    	break;
					} 
                    str1 = str.Substring(0, i);
                	break;
                }
                else
                    continue;
            }
            if (str1.Length < 1 || str1 == null)
                return str;
            else
                return str1;
        }

        /// <summary>
        /// 去掉单位和无效的零，如1.000米
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveZero(string str)
        {
            string str1 = str;
            try
            {
                // Unparseable input such as "1.000米" is returned as given; parseable input loses
                // trailing zeros, so "2.50" becomes "2.5".
                str1 = Convert.ToDouble(str).ToString();
            }
            catch (Exception)
            {
            }
            return str1;
        }

        /// <summary>
        /// 截取有效数，即保留几位数值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string CutOffEfficacious(string str,int i)
        {
            if (i < 0)
                return str;
            string str1 = str;
            try
            {
                // Example: "3.14159" with i 2 gives "3.14"; half-way values round to even.
                str1 = Math.Round(double.Parse(str), i).ToString();
            }
            catch (Exception)
            {
            }
            return str1;
        }
        
        /// <summary>
        /// 判断是否为不法输入的符号，包括运算符以及英文字符
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsAlphabet(char key)
        {
            // Returns false, meaning the key is allowed, only for digits, '+', '-', '.', backspace
            // (8) and carriage return.
            bool b = true;
            if (char.IsDigit(key))//是数字，不是英文
                b = false;
            else if ('+' == key || '-' == key || '.' == key || 8 == key || '\r' == key) //运算符*一般有用不计以及小数点  
                b = false;           
            return b;
        }
        /// <summary>
        /// 当只输入数字时，判断是否输入的是数字或者小数点或者删除
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsNumber(char key)
        {
            // Stricter than IsAlphabet: signs and carriage return are refused, and only digits,
            // '.' and backspace pass.
            bool b = false;
            if (char.IsDigit(key))//是数字
                b = true;
            else if ('.' == key || 8 == key)  //运算符*一般有用不计以及小数点  
                b = true;            
            return b;
        }


        public static string RemoveSpace(string str)
        {
            // Builds the result by string concatenation, one non-whitespace character at a time.
            string time = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (!char.IsWhiteSpace(str[i]))
                    time = time + str[i].ToString();
            }
            return time;
        }

        /// <summary>
        /// 取字符串按默认编码的字节长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringByteLength(string str)
        {
            // The byte count depends on Encoding.Default, not on the string's character count.
            return Encoding.Default.GetByteCount(str);
        }


    }
}
