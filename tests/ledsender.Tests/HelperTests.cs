/*
 * Unit tests for the helpers: Modbus CRC text, 3DES round trips and MD5, VelvelioConvert's hex and
 * GB2312 conversions, config editing, IP checks and the retrying web fetch. The config and web
 * tests use a temporary file and a local HTTP listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Velvelio;
using Xunit;

namespace ledsender.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ModBusCrc_OfHexString()
        {
            // A standard Modbus frame whose CRC 0x0A84 prints low byte first; an odd digit count
            // gives 0.
            Assert.Equal("84 0A", AppUtilities.GetCRC16Data("01 03 00 00 00 01"));
            Assert.Equal(0, AppUtilities.GetModBusCRC("01030"));
        }

        [Fact]
        public void Encrypt_RoundTripsOnlyWithItsKey_Md5()
        {
            Assert.Equal("LED显示屏", new clsEncrypt().Decrypt(clsEncrypt.Encrypt("LED显示屏")));
            string secret = clsEncrypt.Encrypt("LED显示屏", "key1");
            Assert.Equal("LED显示屏", clsEncrypt.Decrypt(secret, "key1"));
            // Decrypting with another key must throw, which relies on the padding check failing.
            Assert.ThrowsAny<CryptographicException>(() => clsEncrypt.Decrypt(secret, "key2"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", clsEncrypt.GetMd5("abc", "utf-8"));
        }

        [Fact]
        public void VelvelioConvert_HexAndGb2312()
        {
            // 中文 in GB2312 is D6 D0 CE C4. The length comes out two bytes low first (4 gives 0400)
            // and hold time 300 four bytes low first (2C010000), the layout LedDisplay uses.
            // Non-hex input must throw ArgumentException.
            Assert.Equal("D6D0CEC4", VelvelioConvert.GetHexFromChs("中文"));
            Assert.Equal("中文", VelvelioConvert.GetChsFromHex("D6D0CEC4"));
            Assert.Equal("0400", VelvelioConvert.GetCharLenth("中文"));
            Assert.Equal("2C010000", VelvelioConvert.GetStayTime(300));
            Assert.Equal("He", VelvelioConvert.GetASCIIFromHEX("48 65"));
            Assert.Throws<ArgumentException>(() => VelvelioConvert.GetChsFromHex("ZZ"));
        }

        [Fact]
        public void SaveAppConfig_ChangesOneKey_GetFileContentReadsIt_IpCheck_LocalIp()
        {
            string exe = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".exe");
            // Two keys, so the test can show that only b changes and a keeps its value.
            File.WriteAllText(exe + ".config", "<configuration><appSettings><add key=\"a\" value=\"1\" /><add key=\"b\" value=\"2\" /></appSettings></configuration>");
            AppUtilities.SaveAppConfig(exe, "b", "3");
            string config = AppUtilities.GetFileContent(exe + ".config");
            Assert.Contains("key=\"a\" value=\"1\"", config);
            Assert.Contains("key=\"b\" value=\"3\"", config);
            Assert.True(AppUtilities.ipcheck("127.0.0.1"));
            Assert.False(AppUtilities.ipcheck("256.1.1.1"));
            // GetLocalIP's address must be one of those AutoIP.LocalIp returns.
            Assert.Contains(AppUtilities.GetLocalIP(), new AutoIP().LocalIp());
        }

        [Fact]
        public void GetWebcontent_ReadsPage_RetriesRefusedUrlAndLogsError()
        {
            // Binding port 0 makes the system pick a free port, which is released at once so the
            // URL points at a port nothing else holds.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener web = new HttpListener();
            web.Prefixes.Add(url);
            web.Start();
            // Serves exactly one request with a UTF-8 body; the listener is then closed, so the
            // second fetch is refused.
            Task.Run(() =>
            {
                HttpListenerContext context = web.GetContext();
                byte[] page = Encoding.UTF8.GetBytes("LED显示屏");
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            });
            int times = 0;
            Assert.Equal("LED显示屏", AppUtilities.GetWebcontent(url, 2, ref times));
            web.Close();

            // Today's log under the base directory's Log folder is deleted first, so its existence
            // afterwards shows that the failed attempts were logged.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            File.Delete(log);
            Assert.Equal("", AppUtilities.GetWebcontent(url, 2, ref times));
            // With ConnectTimes 2 the refused fetch retries twice and leaves the counter at 2.
            Assert.Equal(2, times);
            Assert.True(File.Exists(log));
        }
    }
}
