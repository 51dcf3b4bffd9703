// Stand-in for the client of the maker's keyword-index service, to which BaiduIndexMeasureItem posts
// each index it reads. The service can't be had, so nothing is sent.
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public enum NumberToBaiduIndexType { B }

    public class BaiduIndexPostFactory
    {
        public BaiduIndexPostFactory(NumberToBaiduIndexType type)
        {
        }

        public void GetBaiduIndex(string keyword)
        {
        }
    }
}
