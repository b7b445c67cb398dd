/*
 * Three shared string constants gathered in one static class.
 */
namespace InstallerWPFUI
{
    public static class DevExpressDemos
    {
        public const string Demos = "Components";
        public const string DXperience = "DXperience";
        public const string DevExtreme = "DevExtreme";
    }
}
