/*
 * Turns a URL template with placeholders into every concrete URL. The constructor numbers each
 * placeholder and builds a parameter from its "type|content" text through UrlParameterFactory.
 * GetAllUrl then gathers each parameter's values and uses recursive backtracking in GetUrl to
 * format one URL per combination.
 */
using System;
using System.Collections.Generic;

namespace Valletor.ValmeTro.HtmlDataSource
{
    public class UrlParser
    {
        List<IUrlParameter> urlParameters;
        string url;


        /// <summary>
        /// Holds the value lists from the last GetAllUrl call; GetUrl reads them while recursing.
        /// </summary>
        List<List<string>> allValues;

        public List<IUrlParameter> UrlParameters
        {
            get { return urlParameters; }
        }

        public string Url
        {
            get { return url; }
        }
        public UrlParser(string url)
        {
            urlParameters = new List<IUrlParameter>();
            string[] args = Core.ExpressionParseHelper.Distill(url);
            
            //如果没有参数
            if (args.Length == 0)
            {
                this.url = url;
                return;
            }

            //存在参数
            for (int i = 0; i < args.Length; i++)
            {
                // The placeholder text, wrapped in braces, is replaced by its position, so the
                // stored url becomes a string.Format template.
                url = url.Replace("{" + args[i] + "}", "{" + i + "}");
                string[] group = args[i].Split('|');
                // Placeholders that do not split into exactly two parts, or whose type the factory
                // does not know, add no parameter.
                if (group.Length == 2)
                {
                    IUrlParameter parameter = UrlParameterFactory.Instance.GetParameter(group[0]);
                    if (parameter != null)
                    {
                        parameter = parameter.Deserialize(group[1]);
                        urlParameters.Add(parameter);
                    }
                }
            }
            this.url = url;
        }

        /// <summary>
        /// 获得全部Url，无需code返回值
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllUrl()
        {
            // Takes the first entry of each combination row, so the result holds URLs alone.
            List<List<string>> nums = this.GetAllUrl(null);
            List<string> urls = new List<string>();
            foreach (List<string> num in nums)
            {
                urls.Add(num[0]);
            }
            return urls;
        }


        /// <summary>
        /// 获得全部Url
        /// </summary>
        /// <returns></returns>
        public List<List<string>> GetAllUrl(ThreadContext context)
        {
            List<List<string>> returls = new List<List<string>>();
            //取出所有参数
            string[] args = Core.ExpressionParseHelper.Distill(this.Url);
            // A URL with no placeholders gives one row holding only the URL itself.
            if (args.Length == 0)
            {
                List<string> num = new List<string>();
                num.Add(this.Url);
                returls.Add(num);
                return returls;
            }

            List<int> indexs = new List<int>();
            //将参数转换成数字
            foreach (string content in args)
            {
                int index = 0;
                try
                {
                    // Placeholders in the stored template must now be numbers; any other text
                    // makes the URL unparsable.
                    index = int.Parse(content);
                }
                catch
                {
                    throw new Exception("参数格式错误，不能解析URL:" + Url);
                }
           
                //检测索引的边界
                if (index > urlParameters.Count - 1)
                    throw new Exception("参数索引超出界限，index:" + index);
         
                indexs.Add(index);
            }

            allValues = new List<List<string>>();
            for (int i = 0; i < urlParameters.Count; i++)
            {
                // Values are fetched once per call, in parameter order, with the caller's context,
                // which may be null.
                allValues.Add(urlParameters[i].GetAllValues(context));
            }

            //开始计算各种组合
            if (urlParameters.Count > 0)
            {
                List<string> parameters = new List<string>();
                GetUrl(parameters, returls);
            }
            return returls;
        }

        private void GetUrl(List<string> parameters, List<List<string>> urls)
        {
            //list还没塞满
            if (parameters.Count < urlParameters.Count)
            {
                int i = parameters.Count;
                for (int j = 0; j < allValues[i].Count; j++)
                {
                    //把列表中的某个项加入parameters
                    parameters.Add(allValues[i][j]);
                    GetUrl(parameters, urls);
                    //删除刚加入的项目
                    parameters.RemoveAt(i);
                }
                return;
            }

            // Example: with template "p{0}q{1}" and values [1,2] and [x], the rows are
            // ["p1qx","1","x"] and then ["p2qx","2","x"], so the first parameter varies slowest.
            // If any parameter has no values, no URL is produced.
            string link = string.Format(url, parameters.ToArray());
            List<string> samplt = new List<string>();
            samplt.Add(link);
            samplt.AddRange(parameters);
            urls.Add(samplt);
        }


    }
}
