using ICSharpCode.Core;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 内容绑定的描述：绑定对象在第一次使用时由 codon 的 class 属性创建。
    /// </summary>
    public class ContentBindingDescriptor
    {
        Codon codon;
        IContentBinding binding;

        public ContentBindingDescriptor(Codon codon)
        {
            this.codon = codon;
        }

        public IContentBinding Binding
        {
            get
            {
                if (binding == null)
                {
                    binding = (IContentBinding)codon.AddIn.CreateObject(codon.Properties["class"]);
                }
                return binding;
            }
        }
    }
}
