/*
 * Downloads url+fileName into dir+saveName, joining the strings exactly as given, so url and dir
 * need their own trailing separators; any error gives false.
 */
using System.Net;

namespace ZentaNiaCom
{
    public static class Upgrade
    {
        //下载 url+fileName 保存为 dir+saveName
        public static bool Download(string url, string fileName, string dir, string saveName)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url + fileName, dir + saveName);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
