/*
 * Names resource sets; the first eight alternate a base set and its Iphone pair.
 */
namespace HotUpdata
{
    public enum ResourceCode
    {
        yueNan,
        yueNanIphone,
        zhTW,
        zhTWIphone,
        zhCN,
        zhCNIphone,
        Test,
        TestIphone,
        TencentY
    }
}
