using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using PaintDotNet;
using PaintDotNet.Effects;
using PdnHost;
using Xunit;
using static Tests.Host;

namespace Tests
{
    /// <summary>
    /// 056 "Upload to...": profiles kept in the registry (Mono's file registry under ~/.mono), the
    /// wizard's stages, and each upload method against a server on this machine.
    /// </summary>
    public class UploadToTests : IDisposable
    {
        /// <summary>
        /// Every profile is a subkey of this key under the current user; constructor and Dispose
        /// both remove the whole tree so each test starts with no profiles.
        /// </summary>
        private const string ProfilesKey = @"SOFTWARE\IXROLIATO\Profiles";
        private readonly string cwd = Environment.CurrentDirectory;
        /// <summary>
        /// Saved because several tests replace the process-wide WebRequest.DefaultWebProxy; Dispose
        /// puts it back.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Folder served by HttpStandIn: a subfolder named after a host stands for that host, and
        /// {upload} in a reply file becomes an address from which the posted image can be fetched
        /// again.
        /// </summary>
        private readonly string web = TempFile("");

        public UploadToTests()
        {
            // The false argument lets this pass when the key does not exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            // The editor runs in its own folder: Photobucket is offered when Effects/PhotobucketNet.dll is there.
            Environment.CurrentDirectory = PluginLoader.HostDirectory;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            Environment.CurrentDirectory = cwd;
            WebRequest.DefaultWebProxy = proxy;
        }

        /// <summary>
        /// Writes one profile under a fresh GUID subkey with its display name, upload method and
        /// list position; account is read two at a time as name/value pairs, so an odd count throws
        /// at account[i + 1]. pos is stored as a DWORD, which is why the edit test reads it back as
        /// the int 1.
        /// </summary>
        private static void Profile(string name, string method, int pos, params string[] account)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProfilesKey + @"\" + Guid.NewGuid()))
            {
                key.SetValue("name", name);
                key.SetValue("method", method);
                key.SetValue("pos", pos, RegistryValueKind.DWord);
                if (account.Length > 0)
                    using (RegistryKey a = key.CreateSubKey("Account"))
                        for (int i = 0; i < account.Length; i += 2)
                            a.SetValue(account[i], account[i + 1]);
            }
        }

        /// <summary>
        /// Command links are matched by runtime type name and returned in control order, so
        /// profiles, sizes and link formats all read as plain button texts.
        /// </summary>
        private static string[] Links(Form dialog)
        {
            return Controls(dialog).OfType<Button>().Where(b => b.GetType().Name == "CommandLink").Select(b => b.Text).ToArray();
        }

        private static void Click(Form dialog, string link)
        {
            // Single throws if the link is missing or appears twice, so a stage that never shows
            // fails the test here.
            Controls(dialog).OfType<Button>().Single(b => b.GetType().Name == "CommandLink" && b.Text == link).PerformClick();
        }

        /// <summary>
        /// Pumps messages until the check holds or the time runs out; the check runs once more at
        /// the end, so false means it timed out.
        /// </summary>
        private static bool Wait(Func<bool> done, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
                Application.DoEvents();
            return done();
        }

        private static string Error(Form dialog)
        {
            // Expects exactly one red label in the dialog; its text is empty while there is no
            // error.
            return Controls(dialog).OfType<Label>().Single(l => l.ForeColor == Color.Red).Text;
        }

        /// <summary>The dialog on the image: profile, then size; waits for "Finished" or the error back on site selection.</summary>
        private static Form Upload(Surface image, string profile, string size, out string[] links)
        {
            EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Upload to..."), image);
            dialog.Show();
            // The result is not asserted because Click fails anyway if the profile link never
            // appears.
            Wait(() => Links(dialog).Contains(profile));
            Click(dialog, profile);
            Click(dialog, size);
            // The upload runs while messages are pumped and must end within 30 seconds, either on
            // the Finished label or with an error text.
            Assert.True(Wait(() => Controls(dialog).OfType<Label>().Any(l => l.Text == "Finished") || Error(dialog) != ""));
            links = Links(dialog);
            return dialog;
        }

        private static Surface Picture()
        {
            // 12x8, blue on the left half and red on the right.
            return Image(12, 8, (x, y) => x < 6 ? Bgra(255, 0, 0) : Bgra(0, 0, 255));
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, released again so the server
            // started next can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static Process Python(string args, int port)
        {
            // The process is not waited on; the test polls until the port accepts a TCP
            // connection, giving up after 15 seconds.
            Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            Assert.True(Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 15));
            return p;
        }

        private static Bitmap Get(string url)
        {
            using (WebClient client = new WebClient())
                return new Bitmap(new MemoryStream(client.DownloadData(url)));
        }

        private static void AssertPicture(Bitmap png, int width, int height)
        {
            Assert.Equal(new Size(width, height), png.Size);
            // One pixel near each side of the middle row, so a resized copy must keep blue on the
            // left and red on the right.
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), png.GetPixel(1, height / 2).ToArgb());
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), png.GetPixel(width - 2, height / 2).ToArgb());
        }

        // A root server path ("/" or empty) stores the file in the server's own folder; an upload
        // dir uri without a scheme gets http://, one with https:// keeps it.
        [Theory]
        [InlineData("/up", "up", "pics.example/up", "http://pics.example/up/")]
        [InlineData("/", "", "https://pics.example/up", "https://pics.example/up/")]
        public void Ftp_UploadsTheResizedPng_AndFinishedCopiesEachLinkFormat(string serverPath, string folder, string uploadDirUri, string linkFolder)
        {
            int port = FreePort();
            string root = TempFile("");
            Directory.CreateDirectory(Path.Combine(root, folder));
            // pyftpdlib serves root with write access for one user, whose name and password the
            // profile below repeats.
            Process server = Python("-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u pat -P secret", port);
            try
            {
                // Without a proxy the FTP request goes straight to the local server.
                WebRequest.DefaultWebProxy = null;
                Profile("My FTP", "FTP", 0, "Server", "127.0.0.1:" + port, "Username", "pat", "Password", "secret",
                    "Server path", serverPath, "Upload dir uri", uploadDirUri);
                string[] links;
                using (Form dialog = Upload(Picture(), "My FTP", "160x130", out links))
                {
                    Assert.Equal(new[] { "Hyperlink", "Direct Link", "BBCode", "HTML" }, links);
                    // Exactly one file must land in the folder the server path names; its name is
                    // not known beforehand, so the expected links are built from it.
                    string file = Directory.GetFiles(Path.Combine(root, folder)).Single();
                    using (Bitmap png = new Bitmap(file))
                        AssertPicture(png, 160, 130);
                    string url = linkFolder + Path.GetFileName(file);
                    Click(dialog, "BBCode");
                    Assert.Equal("[url=" + url + "][img]" + url + "[/img][/url]", Clipboard.GetText());
                    Click(dialog, "HTML");
                    Assert.Equal("<a href=\"" + url + "\"><img src=\"" + url + "\" border=\"0\" /></a>", Clipboard.GetText());
                    Click(dialog, "Direct Link");
                    Assert.Equal(url, Clipboard.GetText());
                }
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void EditProfiles_NewProfileEditedAndSaved_IsOfferedAndStoredWithItsAccount()
        {
            Profile("Old", "ImageShack", 0);
            EffectConfigDialog dialog = EffectHost.CreateDialog(Effect("Upload to..."), Picture());
            dialog.Show();
            // Only the existing profile is offered before editing.
            Wait(() => Links(dialog).Length == 1);
            // The Edit Profiles click does not return until that form closes, so the form is
            // driven from a 50 ms timer whose tick waits for it to be visible and stops itself
            // before acting.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (o, e) =>
                {
                    Form sites = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Edit Profiles");
                    if (sites == null || !sites.Visible)
                        return;
                    timer.Stop();
                    Controls(sites).OfType<Button>().Single(b => b.Name == "btnProfileAdd").PerformClick();
                    // The added profile is the second entry after Old; selecting it shows its
                    // fields.
                    Controls(sites).OfType<ListBox>().Single().SelectedIndex = 1;
                    // Each field is the text box sharing a parent with its label.
                    Func<string, TextBox> box = label => Controls(sites).OfType<Label>().Single(l => l.Text == label).Parent.Controls.OfType<TextBox>().Single();
                    box("Name").Text = "Mine";
                    Controls(sites).OfType<ComboBox>().Single().SelectedItem = "TinyPic";
                    box("Username").Text = "pat";
                    Assert.True(box("Password").UseSystemPasswordChar);
                    box("Password").Text = "pw";
                    Controls(sites).OfType<Button>().Single(b => b.Name == "btnOk").PerformClick();
                };
                timer.Start();
                Controls(dialog).OfType<Button>().Single(b => b.Text == "Edit Profiles...").PerformClick();
            }
            Assert.Equal(new[] { "Old", "Mine" }, Links(dialog));
            dialog.Close();
            RegistryKey profiles = Registry.CurrentUser.OpenSubKey(ProfilesKey);
            RegistryKey mine = profiles.GetSubKeyNames().Select(n => profiles.OpenSubKey(n)).Single(k => (string)k.GetValue("name") == "Mine");
            Assert.Equal("TinyPic", mine.GetValue("method"));
            // pos records the profile's place in the list.
            Assert.Equal(1, mine.GetValue("pos"));
            Assert.Equal("pat", mine.OpenSubKey("Account").GetValue("Username"));
            Assert.Equal("pw", mine.OpenSubKey("Account").GetValue("Password"));
        }

        [Fact]
        public void FailedUpload_ReturnsToSiteSelectionWithTheError_AndTheStagesAreShownOnceAgain()
        {
            // Second has position 1 but is written first, so the order of offered links comes from
            // pos; nothing listens on its free port, so the upload fails.
            Profile("Second", "FTP", 1, "Server", "127.0.0.1:" + FreePort(), "Username", "u", "Password", "p",
                "Server path", "up", "Upload dir uri", "http://x.example/");
            Profile("First", "ImageShack", 0);
            WebRequest.DefaultWebProxy = null;
            string[] links;
            using (Form dialog = Upload(Picture(), "Second", "Original size", out links))
            {
                Assert.Equal(new[] { "First", "Second" }, links);
                Assert.StartsWith("Upload failed", Error(dialog));
                Click(dialog, "Second");
                // Choosing the profile again leads back to the size stage with its six links.
                Assert.Equal(6, Links(dialog).Length);
            }
        }

        [Fact]
        public void Smtp_MailsThePngWithTheSubjectCut_AndOffersNoLinks()
        {
            string mailbox = TempFile("");
            // aiosmtpd's Mailbox handler stores each mail as a file in the folder's new subfolder.
            Process server = Python("-m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox " + mailbox, 25);
            try
            {
                string message = "Here is the picture I made this afternoon with the new upload plug-in.";
                Profile("Mail", "Email (SMTP)", 0, "To", "friend@example.org", "FromAddress", "me@example.org", "Message", message,
                    "Server", "127.0.0.1", "Username", "me", "Password", "pw");
                string[] links;
                using (Form dialog = Upload(Picture(), "Mail", "100x100", out links))
                    Assert.Empty(links);
                string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
                // The message is longer than 50 characters, so the subject holds its first 50
                // followed by three dots.
                Assert.Contains("Subject: " + message.Substring(0, 50) + "...", mail);
                Assert.Contains("To: friend@example.org", mail);
                // The attachment body starts after the blank line following the image.png header
                // and runs to the next MIME boundary line; FromBase64String skips the line breaks
                // inside it.
                int start = mail.IndexOf("\n\n", mail.IndexOf("image.png")) + 2;
                string base64 = mail.Substring(start, mail.IndexOf("\n--", start) - start);
                using (Bitmap png = new Bitmap(new MemoryStream(Convert.FromBase64String(base64))))
                    AssertPicture(png, 100, 100);
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void ImageShack_PostsTheImage_AndReadsItsLinksFromTheXmlReply()
        {
            // The reply carries an image address and a page address: Hyperlink copies the page,
            // Direct Link the image.
            Directory.CreateDirectory(Path.Combine(web, "www.imageshack.us"));
            File.WriteAllText(Path.Combine(web, "www.imageshack.us", "index.php"),
                "<imginfo><links><image_link>{upload}</image_link><ad_link>http://img.example/page</ad_link></links></imginfo>");
            Profile("Shack", "ImageShack", 0, "Reg code", "R3G");
            List<string> requests = new List<string>();
            using (HttpStandIn.Server server = new HttpStandIn.Server(web))
            {
                server.Requested += requests.Add;
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                string[] links;
                using (Form dialog = Upload(Picture(), "Shack", "Original size", out links))
                {
                    Assert.Equal("POST http://www.imageshack.us/index.php?xml=yes&cookie=R3G HTTP/1.1", requests.Single());
                    Click(dialog, "Hyperlink");
                    Assert.Equal("http://img.example/page", Clipboard.GetText());
                    Click(dialog, "Direct Link");
                    using (Bitmap png = Get(Clipboard.GetText()))
                        AssertPicture(png, 12, 8);
                }
            }
        }

        [Fact]
        public void TinyPic_GetsAnUploadKey_SignsInWithTheAccount_AndUploads()
        {
            // The same reply answers every call to api.php, so it holds the upload key, the shuk
            // value and the image fields at once.
            Directory.CreateDirectory(Path.Combine(web, "api.tinypic.com"));
            File.WriteAllText(Path.Combine(web, "api.tinypic.com", "api.php"),
                "<response><result><uploadkey>UK1</uploadkey><shuk>SH2</shuk><image><emailimcode>http://tinypic.example/v</emailimcode>"
                + "<fullsize>{upload}</fullsize></image></result></response>");
            Profile("Tiny", "TinyPic", 0, "Username", "me@example.org", "Password", "pw");
            List<string> requests = new List<string>();
            using (HttpStandIn.Server server = new HttpStandIn.Server(web))
            {
                server.Requested += requests.Add;
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                string[] links;
                using (Form dialog = Upload(Picture(), "Tiny", "Original size", out links))
                {
                    // Three calls in order: upload key, sign-in with the account's name and
                    // password, then the upload carrying both values from the reply; the space
                    // after SH2 shows shuk is the last query parameter before the protocol.
                    Assert.Equal(3, requests.Count);
                    Assert.Contains("action=getuploadkey", requests[0]);
                    Assert.Contains("action=userauth", requests[1]);
                    Assert.Contains("&email=me@example.org&pass=pw", requests[1]);
                    Assert.StartsWith("POST http://api.tinypic.com/api.php?action=userupload", requests[2]);
                    Assert.Contains("&upk=UK1&", requests[2]);
                    Assert.Contains("&shuk=SH2 ", requests[2]);
                    Click(dialog, "Direct Link");
                    using (Bitmap png = Get(Clipboard.GetText()))
                        AssertPicture(png, 12, 8);
                }
            }
        }

        [Fact]
        public void Photobucket_UploadsThroughTheLibraryToTheUsersAlbum()
        {
            Directory.CreateDirectory(Path.Combine(web, "api1.pb.example", "album", "pat"));
            File.WriteAllText(Path.Combine(web, "api1.pb.example", "album", "pat", "upload"),
                "<response><content><browseurl>http://pb.example/albums/pat/view</browseurl><url>{upload}</url></content></response>");
            // The reg code is a hyphen-joined string from which the upload host and album are
            // taken; the reply file sits at that host's album upload path.
            Profile("PB", "Photobucket", 0, "Reg code", "tok-sec-pat-api1.pb.example-http://pb.example/albums/pat");
            using (HttpStandIn.Server server = new HttpStandIn.Server(web))
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
                string[] links;
                using (Form dialog = Upload(Picture(), "PB", "500x300", out links))
                {
                    // browseurl becomes the Hyperlink and url the Direct Link, whose image must
                    // arrive at the chosen 500x300 size.
                    Click(dialog, "Hyperlink");
                    Assert.Equal("http://pb.example/albums/pat/view", Clipboard.GetText());
                    Click(dialog, "Direct Link");
                    using (Bitmap png = Get(Clipboard.GetText()))
                        AssertPicture(png, 500, 300);
                }
            }
        }
    }
}
