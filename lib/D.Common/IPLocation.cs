using System.Net;

namespace D.Common
{
    /// <summary>
    /// IP 所在地：返回 "地址 网络"。这里没有 IP 地址库（纯真库一类的数据文件不随程序提供），
    /// 只分得出本机与局域网地址，其余为 未知地址 未知网络
    /// </summary>
    public static class IPLocation
    {
        public static string IPLocate(string ip)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ip ?? "", out address))
                return "未知地址 未知网络";
            if (IPAddress.IsLoopback(address))
                return "本机地址 本机";
            byte[] b = address.GetAddressBytes();
            if (b.Length == 4 && (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] < 32) || (b[0] == 192 && b[1] == 168)))
                return "局域网 局域网";
            return "未知地址 未知网络";
        }
    }
}
