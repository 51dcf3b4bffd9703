/*
 * Joins the items of an object array or an IList into one string, with a separator between
 * neighbours, and tests whether a string array holds a given string. The char overloads turn the
 * separator into a one-character string and reuse the string versions, so both paths share the
 * same null checks and joining loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    public class ArrayHelper
    {
        /// <summary>
        /// 将数组转换成字符串（以指定字符分割）
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="separator">分割符</param>
        /// <returns></returns>
        public static string Array2String(object[] array,
                                          string separator)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (separator == null)
            {
                throw new ArgumentNullException("separator");
            }

            StringBuilder sb = new StringBuilder();
            // GetLength(0) is the element count of a one-dimensional array, the same as Length
            // here.
            int sum = array.GetLength(0);

            for (int i = 0; i < sum; i++)
            {
                // Each element must be non-null, since ToString is called on it directly.
                sb.Append(array[i].ToString());
                // The separator goes only between items: for {1, "a", 2} and "," the loop writes
                // 1,a,2 with no trailing comma, and an empty array gives an empty string.
                if (i < (sum - 1))
                {
                    sb.Append(separator);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 以指定字符来连接数组中的值
        /// </summary>
        /// <param name="array"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string Array2String(object[] array, char separator)
        {
            return Array2String(array, separator.ToString());
        }

        /// <summary>
        /// 将列表转换成字符串（以指定字符分割）
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="separator">分割符</param>
        /// <returns></returns>
        public static string Array2String(IList array,
                                          string separator)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (separator == null)
            {
                throw new ArgumentNullException("separator");
            }
            StringBuilder sb = new StringBuilder();
            int sum = array.Count;

            for (int i = 0; i < sum; i++)
            {
                // Same rule as the array version: items are written with ToString, so every entry
                // of the list must be non-null.
                sb.Append(array[i].ToString());
                if (i < (sum - 1))
                {
                    sb.Append(separator);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 以指定字符来连接数组中的值
        /// </summary>
        /// <param name="array"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string Array2String(IList array, char separator)
        {
            return Array2String(array, separator.ToString());
        }

        /// <summary>
        /// 判断搜索字符串是否在源字符串数组中
        /// </summary>
        /// <param name="source"></param>
        /// <param name="find"></param>
        /// <returns></returns>
        public static bool IsExists(string[] source, string find)
        {
            foreach (string str in source)
            {
                // string == compares ordinally and case-sensitively, so "Abc" does not match
                // "abc", and a null find matches a null entry.
                if (str == find)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
