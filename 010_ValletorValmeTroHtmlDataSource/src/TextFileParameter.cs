/*
 * Provides a URL parameter whose values are the lines of a text file. Its serialized form is just
 * the file path, so Serialize and Deserialize round-trip through Filename with no encoding.
 */
using System.Collections.Generic;
using System.IO;
using Valletor.ValmeTro.Core;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Valletor.ValmeTro.HtmlDataSource
{
    public class TextFileParameter : AbstractUrlParameter
    {
        public override string Name
        {
            get { return "从文本文件提取"; }
        }

        public override string ToString()
        {
            return string.Format("{0}", filename);
        }

        string filename;
        public TextFileParameter()
        {
            this.filename = "";
        }


        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }



        public override List<string> GetAllValues(ThreadContext context)
        {
            List<string> file = new List<string>();
            // Every line, empty ones included, becomes one value in file order. If Filename is
            // still empty, the StreamReader constructor throws.
            using (StreamReader reader = new StreamReader(filename))
            {
                while (reader.Peek() >= 0)
                    file.Add(reader.ReadLine());
            }
            return file;
        }



        public override bool ShowEditor()
        {
            TextFileParameterEditor editor = new TextFileParameterEditor(this);
            // The editor works directly on this instance; true is returned only when the dialog
            // closes with OK.
            if (editor.ShowDialog() == DialogResult.OK)
                return true;
            return false;
        }

        public override IUrlParameter Deserialize(string content)
        {
            // The content is taken as the path as-is, without the Base64/XML helper of the base
            // class.
            return new TextFileParameter()
                {
                    Filename = content
                };
        }

        public override string Serialize()
        {
            return string.Format("{0}", filename);
        }
    }
}
