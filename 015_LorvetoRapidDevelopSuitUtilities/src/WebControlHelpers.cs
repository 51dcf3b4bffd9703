/*
 * Helpers for ASP.NET controls. One collects the IDs of ticked rows in a GridView into a separated
 * string; the other searches a control tree for a control by ID.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Lorveto.RapidDevelopSuit.Utilities
{
    /// <summary>
    /// WebControlHelpers
    /// </summary>
    public class WebControlHelpers
    {
        /// <summary>
        /// 取得GridView IDList
        /// </summary>
        /// <param name="gv"></param>
        /// <param name="checkBoxControlName"></param>
        /// <param name="idControlName"></param>
        /// <param name="sep"></param>
        /// <returns></returns>
        public static string GetGridViewCheckIdList(GridView gv,
            string checkBoxControlName,
            string idControlName,
            string sep)
        {
            List<string> idList = new List<string>();

            //GridView中的复选按钮控件都包含在一个TableCell中，把它们找出来
            foreach (GridViewRow gr in gv.Rows)
            {
                // FindControl looks inside the row, which is the row's naming container. If it
                // finds a control of the wrong type, the cast throws InvalidCastException.
                CheckBox cb = (CheckBox) gr.FindControl(checkBoxControlName);
                Label id = (Label) gr.FindControl(idControlName);
                // Rows lacking either control are skipped rather than failing.
                if (cb != null && id != null)
                {
                    if (cb.Checked)
                    {
                        idList.Add(id.Text.Trim());
                    }
                }
            }

            // The IDs are joined by Array2String. IDs 3 and 7 with "," give "3,7", no ticked rows
            // give an empty string, and a null sep throws ArgumentNullException.
            return ArrayHelper.Array2String(idList.ToArray(), sep);
        }

        /// <summary>
        /// 从容器中查找控件
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="container"></param>
        /// <returns></returns>
        public static Control GetControlFromContainer(string controlName, Control container)
        {
            // FindControl searches only within the container's naming scope, so the loop below
            // walks the child controls depth-first to reach controls in nested naming containers.
            // The first match wins.
            Control result = container.FindControl(controlName);
            if (result != null)
            {
                return result;
            }
            foreach (Control sub in container.Controls)
            {
                result = GetControlFromContainer(controlName, sub);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

    }
}
