/*
 * Guard helpers that throw when a condition fails. AreEqual and IsTrue raise AssertionFailure
 * carrying the given message, while IsNotNull and IsNotEmpty raise the standard argument
 * exceptions and name the parameter when a name is supplied. The one-argument overloads pass a
 * null name, which selects the unnamed exception form.
 */
#region

using System;

#endregion

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// 逻辑断言类
    /// </summary>
    public sealed class Assertion
    {
        /// <summary>
        /// 逻辑相等判断
        /// </summary>
        /// <param name="expected"></param>
        /// <param name="actual"></param>
        /// <param name="message"></param>
        public static void AreEqual(object expected,
                                    object actual,
                                    string message)
        {
            // The static object.Equals treats two nulls as equal and otherwise calls
            // expected.Equals(actual), so a boxed int 1 and a boxed long 1 are not equal.
            if (!object.Equals(expected, actual))
            {
                throw new AssertionFailure(message);
            }
        }

        /// <summary>
        /// 检查一个参数不为空
        /// </summary>
        /// <param name="param"></param>
        /// <param name="paramName"></param>
        public static void IsNotNull(object param,
                                     string paramName)
        {
            if (param == null)
            {
                // A null name falls back to the parameterless ArgumentNullException instead of one
                // naming a null parameter.
                if (paramName == null)
                {
                    throw new ArgumentNullException();
                }
                else
                {
                    throw new ArgumentNullException(paramName);
                }
            }
        }

        /// <summary>
        /// 检查一个参数不为空
        /// </summary>
        /// <param name="param"></param>
        public static void IsNotNull(object param)
        {
            IsNotNull(param, null);
        }

        /// <summary>
        /// 检查一个字符串参数不为空
        /// </summary>
        /// <param name="param"></param>
        /// <param name="paramName"></param>
        public static void IsNotEmpty(string param,
                                      string paramName)
        {
            // Only the exact empty string fails here; null and whitespace such as " " pass.
            // Callers that also reject null must call IsNotNull first, as the Object2XmlNode
            // constructor does.
            if (param == string.Empty)
            {
                if (paramName == null)
                {
                    throw new ArgumentException("Argument cann't be empty");
                }
                else
                {
                    throw new ArgumentException(string.Format("Argument '{0}' cann't be empty.", paramName));
                }
            }
        }

        /// <summary>
        /// 检查一个字符串参数不为空
        /// </summary>
        /// <param name="param"></param>
        public static void IsNotEmpty(string param)
        {
            IsNotEmpty(param, null);
        }

        /// <summary>
        /// 逻辑表达式验证
        /// </summary>
        /// <param name="logicalExpression"></param>
        /// <param name="message"></param>
        public static void IsTrue(bool logicalExpression,
                                  string message)
        {
            if (!logicalExpression)
            {
                throw new AssertionFailure(message);
            }
        }
    }
}
