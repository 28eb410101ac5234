/*
 * Drives the RSS main form through its real controls and, where it has no public way in, through
 * reflection on its private fields and methods. Fetches go to a local HTTP listener that serves
 * one fixed RSS document, or another document given to it, on a free loopback port. Each test
 * starts and ends with the reader's current-user registry key deleted, so recent feeds saved by
 * one test never reach the next. Every fetch starts the form's worker thread, and the helpers wait
 * on that thread before any assertion reads the tree or the buttons.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZendaRixAbout;

namespace RSSReader.Tests
{
    public class RSSMainFormTests : IDisposable
    {
        /// <summary>
        /// The first title is escaped twice, so XML parsing yields "1 &amp;lt; 2" and the tests
        /// expect "1 &lt; 2": the form decodes it once more. The item with no link must not appear
        /// in the tree. The accented title checks UTF-8 decoding. The first description's markup is
        /// expected to keep only the bold element.
        /// </summary>
        private const string Feed =
            "<rss version=\"2.0\"><channel><title>Test Channel</title>" +
            "<item><title>1 &amp;lt; 2</title><link>http://127.0.0.1/a?x=1&amp;y=2</link><description>&lt;b&gt;first&lt;/b&gt;&lt;script src=\"http://127.0.0.1/widget.js\"&gt;&lt;/script&gt;</description></item>" +
            "<item><title>No link</title><description>left out</description></item>" +
            "<item><title>Crème brûlée</title><link>http://127.0.0.1/b</link><description>second</description></item>" +
            "</channel></rss>";

        public RSSMainFormTests()
        {
            ClearRegistry();
        }

        public void Dispose()
        {
            ClearRegistry();
        }

        private static void ClearRegistry()
        {
            // Passing false means a key that is already gone raises no exception, so the first
            // test on a clean machine still runs.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\ZendaRix Company\\RSSReader", false);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too, and Single fails the test when no control or more
            // than one control has that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static T Field<T>(object target, string name)
        {
            // A misspelled field name makes GetField return null, so the test ends in a
            // NullReferenceException rather than an assertion message.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static void Call(object target, string name, params object[] args)
        {
            // A failure inside the invoked method reaches the test as a TargetInvocationException,
            // so it still fails the test.
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Items and DropDownItems are indexed here by control Name, not by the text the menu
        /// shows.
        /// </summary>
        private static void ClickMenu(Form form, string menu, string item)
        {
            ((ToolStripMenuItem)form.MainMenuStrip.Items[menu]).DropDownItems[item].PerformClick();
        }

        // the fetch thread calls back through Invoke, so the form's messages are pumped until it ends
        private static void WaitForFetch(RSSMainForm form)
        {
            // The field is read only after the fetch has started, so it refers to the thread just
            // launched and not to an earlier one.
            Thread thread = Field<Thread>(form, "theThread");
            Stopwatch watch = Stopwatch.StartNew();
            // The wait is capped at 10 seconds, so a hung fetch fails the assertion below rather
            // than blocking the run.
            while (thread.IsAlive && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.False(thread.IsAlive);
        }

        private static void Go(RSSMainForm form, string url, string interval)
        {
            // Setting Text directly works even when the URL is not yet in the recent list.
            Find<ComboBox>(form, "comboBoxRecentFeeds").Text = url;
            Find<TextBox>(form, "textBoxUpdateInterval").Text = interval;
            Find<Button>(form, "buttonGoStop").PerformClick();
            // Every call waits on the thread, so each call must start a fetch.
            WaitForFetch(form);
        }

        private sealed class FeedServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly string Url;
            public int Requests;

            private readonly string feed;

            public FeedServer(string feed = Feed)
            {
                this.feed = feed;
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();

                listener.Prefixes.Add(Url);
                listener.Start();
                // A background thread keeps a blocked GetContext from holding the test process
                // open.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        // Blocks until a request arrives, and Dispose closing the listener makes
                        // it throw, which ends the loop.
                        HttpListenerContext context = listener.GetContext();
                        // The test thread reads Requests, so the count is raised atomically. Every
                        // path gets the same feed, so ".../a" and ".../b" differ only in their
                        // URL.
                        Interlocked.Increment(ref Requests);
                        // The UTF-8 byte order mark is put before the body, so "Crème brûlée" must
                        // still come through intact.
                        byte[] body = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(feed)).ToArray();
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // the listener was closed
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void WindowStartsFromItsResources()
        {
            using (RSSMainForm form = new RSSMainForm())
            {
                // Showing the form raises its Load event and creates the handles the controls
                // need.
                form.Show();

                Assert.Equal("RSS Reader", form.Text);
                Assert.NotNull(form.Icon);
                Assert.NotNull(Find<PictureBox>(form, "pictureBoxAnimate").Image);
            }
        }

        [Fact]
        public void HelpAboutShowsProductAndVersion()
        {
            using (RSSMainForm form = new RSSMainForm())
            {
                form.Show();
                string[] shown = null;
                // ShowDialog blocks inside PerformClick while running its own message loop, and
                // Idle fires in that loop, which lets the handler read the dialog and close it.
                // The handler is removed once the modal dialog returns.
                Application.Idle += ReadAndClose;
                ClickMenu(form, "helpToolStripMenuItem", "aboutRSSReaderToolStripMenuItem");
                Application.Idle -= ReadAndClose;

                Assert.Contains("RSS Reader", shown);
                // Matches the "Version " line that AboutDialog builds from the assembly name.
                Assert.Contains("Version " + typeof(RSSMainForm).Assembly.GetName().Version, shown);

                void ReadAndClose(object sender, EventArgs e)
                {
                    AboutDialog about = Application.OpenForms.OfType<AboutDialog>().FirstOrDefault();
                    // Idle fires over and over, so the null check makes sure the labels are read
                    // and OK is clicked only once.
                    if (about != null && shown == null)
                    {
                        shown = about.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                        Find<Button>(about, "buttonOK").PerformClick();
                    }
                }
            }
        }

        [Fact]
        public void GoShowsTheChannelAndItsCompleteItems()
        {
            using (FeedServer server = new FeedServer())
            using (RSSMainForm form = new RSSMainForm())
            {
                form.Show();
                Go(form, server.Url, "");

                // Single requires exactly one root node, the channel.
                TreeNode root = Find<TreeView>(form, "treeViewRSS").Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Test Channel", root.Text);
                Assert.Equal(new[] { "1 < 2", "Crème brûlée" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Go", Find<Button>(form, "buttonGoStop").Text);
                Assert.True(Find<ComboBox>(form, "comboBoxRecentFeeds").Enabled);
                Assert.True(Find<TextBox>(form, "textBoxUpdateInterval").Enabled);

                // a feed that is not RSS has no channel title: the tree stays empty and the form usable
                using (FeedServer atom = new FeedServer("<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Atom</title></feed>"))
                {
                    // Go has already waited for the fetch, so the server can be disposed right
                    // after.
                    Go(form, atom.Url, "");
                }
                Assert.Empty(Find<TreeView>(form, "treeViewRSS").Nodes);
                Assert.Equal("Go", Find<Button>(form, "buttonGoStop").Text);
                Assert.True(Find<ComboBox>(form, "comboBoxRecentFeeds").Enabled);
            }
        }

        [Fact]
        public void SelectingANodeShowsItsTitleAndLink()
        {
            using (FeedServer server = new FeedServer())
            using (RSSMainForm form = new RSSMainForm())
            {
                form.Show();
                Go(form, server.Url, "");
                TreeView tree = Find<TreeView>(form, "treeViewRSS");
                Label title = Find<Label>(form, "labelTitle");
                LinkLabel link = Find<LinkLabel>(form, "linkLabelURL");

                TreeNode item = tree.Nodes[0].Nodes[0];
                tree.SelectedNode = item;
                Assert.Equal("1 < 2", title.Text);
                // Each "&" in the link appears doubled in the label text.
                Assert.Equal("http://127.0.0.1/a?x=1&&y=2", link.Text);
                // Desc is read by reflection from the node's own type, because the tree holds a
                // TreeNode subclass that carries the description.
                Assert.Equal("<b>first</b>", item.GetType().GetProperty("Desc").GetValue(item));

                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("Test Channel", title.Text);
                // The channel node carries no link, so selecting it blanks the label left by the
                // item.
                Assert.Equal("", link.Text);
            }
        }

        [Fact]
        public void UpdateIntervalFetchesAgainUntilStop()
        {
            using (FeedServer server = new FeedServer())
            using (RSSMainForm form = new RSSMainForm())
            {
                form.Show();
                // An interval of "1" minute gives 1 × 60 × 1000 = 60000 ms. While the timer runs,
                // the button reads Stop and both inputs are disabled.
                Go(form, server.Url, "1");
                System.Windows.Forms.Timer timer = Field<System.Windows.Forms.Timer>(form, "timerUpdate");
                Button button = Find<Button>(form, "buttonGoStop");

                Assert.True(timer.Enabled);
                Assert.Equal(60000, timer.Interval);
                Assert.Equal("Stop", button.Text);
                Assert.False(Find<ComboBox>(form, "comboBoxRecentFeeds").Enabled);
                Assert.False(Find<TextBox>(form, "textBoxUpdateInterval").Enabled);

                // OnTick is protected and raises Tick as if a minute had passed. That makes two
                // requests: one from Go and one from the tick.
                Call(timer, "OnTick", EventArgs.Empty);
                WaitForFetch(form);
                Assert.Equal(2, server.Requests);

                // Clicking while the button reads "Stop" only stops the timer and starts no fetch,
                // so there is nothing to wait for.
                button.PerformClick();
                Assert.False(timer.Enabled);
                Assert.Equal("Go", button.Text);

                // an interval that is not a number of minutes fetches once
                foreach (string interval in new[] { "x", "0", "40000" })
                {
                    Go(form, server.Url, interval);
                    Assert.False(timer.Enabled);
                    Assert.Equal("Go", button.Text);
                }
            }
        }

        [Fact]
        public void RecentFeedsAreSavedOnExitAndFillInTheirInterval()
        {
            using (FeedServer server = new FeedServer())
            {
                using (RSSMainForm form = new RSSMainForm())
                {
                    form.Show();
                    Go(form, server.Url + "a", "1");
                    // Stop turns the button back to "Go", so the next click starts a new fetch.
                    Find<Button>(form, "buttonGoStop").PerformClick();
                    Go(form, server.Url + "b", "");
                    // Exit is the path that saves the recent feeds to the registry.
                    ClickMenu(form, "fileToolStripMenuItem", "exitToolStripMenuItem");
                }

                // The form is never shown and its Load event never fires, so the list must be
                // filled before Load runs.
                using (RSSMainForm form = new RSSMainForm())
                {
                    ComboBox combo = Find<ComboBox>(form, "comboBoxRecentFeeds");
                    TextBox interval = Find<TextBox>(form, "textBoxUpdateInterval");
                    // The most recently fetched feed comes first.
                    Assert.Equal(new[] { server.Url + "b", server.Url + "a" }, combo.Items.Cast<string>());

                    combo.SelectedIndex = 1;
                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted,
                    // which only follows a user's choice, so the handler is invoked directly.
                    Call(form, "comboBoxRecentFeeds_SelectionChangeCommitted", combo, EventArgs.Empty);
                    Assert.Equal("1", interval.Text);

                    combo.SelectedIndex = 0;
                    Call(form, "comboBoxRecentFeeds_SelectionChangeCommitted", combo, EventArgs.Empty);
                    // Feed "b" was saved with an empty interval, and selecting it clears the "1"
                    // that feed "a" filled in.
                    Assert.Equal("", interval.Text);
                }
            }
        }

        [Fact]
        public void LinkThatIsNotHttpIsIgnored()
        {
            using (RSSMainForm form = new RSSMainForm())
            {
                LinkLabel link = Find<LinkLabel>(form, "linkLabelURL");
                link.Text = "ftp://127.0.0.1/feed";

                // The event arguments carry a null Link, so the test passes only if the handler
                // returns without throwing for a non-HTTP address.
                Call(form, "linkLabelURL_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
            }
        }
    }
}
