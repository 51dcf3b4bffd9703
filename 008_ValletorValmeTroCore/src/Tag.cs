/*
 * A simple mutable holder for a tag name and a begin index, both read and written through plain
 * properties. A new Tag starts with an empty name and a begin index of -1, which lies below any
 * zero-based position.
 */
using System;

namespace Valletor.ValmeTro.Core
{
    public class Tag
    {

        private String tagName;

        private int beginIndex;

        public Tag()
        {
            tagName = "";
            beginIndex = -1;
        }

        public String TagName
        {
            set
            {
                tagName = value;
            }
            get
            {
                return tagName;
            }
        }

        public int BeginIndex
        {
            set
            {
                beginIndex = value;
            }
            get
            {
                return beginIndex;
            }
        }

    }
}
