using System.Collections;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 产品制作：编辑产品条目，保存为升级服务器上的 productlist.xml。
    /// </summary>
    public class ProductMakerForm : ItemMakerForm
    {
        ProductList list = new ProductList();

        public ProductMakerForm()
            : base("产品制作", typeof(ProductItem))
        {
        }

        protected override object List
        {
            get { return list; }
            set { list = (ProductList)value; }
        }

        protected override IList Items
        {
            get { return list.Items; }
        }

        protected override string FileName
        {
            get { return "productlist.xml"; }
        }
    }
}
