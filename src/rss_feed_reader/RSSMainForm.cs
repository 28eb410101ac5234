/*
 * Fetches an RSS feed on a worker thread and shows it in a tree: the channel title as the root
 * node, the items beneath it, and the selected item's title, link and sanitized HTML description
 * beside the tree. The Go/Stop handler starts one RSSThread per fetch. The worker downloads and
 * parses the feed, then calls back into the form's tree and control methods, and each of those
 * moves itself onto the UI thread with Invoke. A timer fetches again at an interval the user gives
 * in minutes, and the static isReading flag, flipped by EnableControls, decides whether the button
 * starts or stops. Up to five recent URLs with their intervals are kept most-recent-first; they
 * are loaded from the current user's registry at startup and written back when the form closes.
 */
using System;
using System.Net;
using System.IO;
using System.Text;

using System.Data;
using System.Windows.Forms;

using System.Xml;
using System.Threading;
using System.Text.RegularExpressions;

using Microsoft.Win32;
using Ganss.Xss;
using ZendaRixAbout;

namespace RSSReader
{
    public partial class RSSMainForm : Form
    {
        private const int URL_COUNT = 5;
        private const string subKey = "Software\\ZendaRix Company\\RSSReader";

        /// <summary>
        /// Parallel arrays: slot i of urls goes with slot i of url_intervals, and URL_KEYS[i] and
        /// INT_KEYS[i] name their registry values. An interval of -1 means the feed is fetched once
        /// with no repeat.
        /// </summary>
        private string[] urls = new string[URL_COUNT];
        private int[] url_intervals = new int[URL_COUNT];
        private string[] URL_KEYS = { "url1", "url2", "url3", "url4", "url5" };
        private string[] INT_KEYS = { "int1", "int2", "int3", "int4", "int5" };

        /// <summary>
        /// Carries one fetch from download to tree. Its ThreadMethod runs on a background thread
        /// and touches the UI only through the form's Invoke-wrapping methods.
        /// </summary>
        private class RSSThread
        {
            private string url;
            private RSSMainForm form;

            public RSSThread(string url, RSSMainForm form)
            {
                this.url = url;
                this.form = form;
            }

            /// <summary>
            /// Returns the whole response body decoded as UTF-8, or null on any failure, so the
            /// caller can treat null as a failed fetch.
            /// </summary>
            private string RetrieveRSS(string url)
            {
                HttpWebRequest req;
                HttpWebResponse resp;
                Stream stream;

                string referer = "";
                string user_agent = "";
                int timeout = 10000;

                // A single Decoder keeps its state between reads. A multi-byte UTF-8 character
                // split across two 1024-byte chunks is therefore decoded whole instead of turning
                // into two bad characters.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                byte[] buffer = new byte[1024];
                // GetMaxCharCount(1024) is the most chars 1024 bytes can yield, including any
                // bytes held over from the previous chunk, so GetChars never overflows this
                // buffer.
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(1024)];
                string output = "";

                try
                {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Referer = referer;
                    req.Timeout = timeout;
                    req.UserAgent = user_agent;

                    resp = (HttpWebResponse)req.GetResponse();
                    stream = resp.GetResponseStream();

                    int count = stream.Read(buffer, 0, 1024);
                    while (count > 0)
                    {
                        output += new string(chars, 0, decoder.GetChars(buffer, 0, count, chars, 0));

                        count = stream.Read(buffer, 0, 1024);
                    }
                    // Removes any leading byte-order-mark characters so the string handed to
                    // LoadXml begins with the XML itself.
                    output = output.TrimStart('\uFEFF');

                    stream.Close();
                    resp.Close();
                }
                catch (ThreadAbortException)
                {
                    return null;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return null;
                }

                return output;
            }

            /// <summary>
            /// Turns text that may hold markup into plain display text. Line-break style opening
            /// tags become newlines, a set of named entities becomes plain characters, and any
            /// other entity of 2 to 6 characters is dropped. Other tags are left in place.
            /// </summary>
            private string StripHTML(string source)
            {
                try
                {
                    string result = source;
                    result = Regex.Replace(result, "<( )*br( )*>", "\n", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "<( )*li( )*>", "\n", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "<( )*div([^>])*>", "\n\n", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "<( )*tr([^>])*>", "\n\n", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "<( )*p([^>])*>", "\n\n", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&nbsp;", " ", RegexOptions.IgnoreCase);
                    // A literal ampersand becomes a doubled ampersand here.
                    result = Regex.Replace(result, "&amp;", "&&", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&bull;", " * ", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&lsaquo;", "<", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&rsaquo;", ">", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&trade;", "(tm)", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&frasl;", "/", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&lt;", "<", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&gt;", ">", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&copy;", "(c)", RegexOptions.IgnoreCase);
                    result = Regex.Replace(result, "&reg;", "(r)", RegexOptions.IgnoreCase);
                    // Runs after the named replacements, so only unhandled entities are removed;
                    // for example "&hellip;" is deleted entirely.
                    result = Regex.Replace(result, "&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);

                    // Carriage returns become newlines, then each pair is collapsed once. "\r\n"
                    // becomes "\n\n" and then "\n", while four newlines in a row shrink only to
                    // two.
                    result = result.Replace("\r", "\n");
                    result = result.Replace("\n\n", "\n");
                    return result;
                }
                catch
                {
                    MessageBox.Show("Error");
                    return source;
                }
            }

            /// <summary>
            /// The steps run in order: show the animation, download, clear the old tree, suspend
            /// redraw, add the channel node and then the items, and finally resume redraw and
            /// restore the controls.
            /// </summary>
            public void ThreadMethod()
            {
                if (url == null)
                {
                    return;
                }

                form.ShowAnimation(true);

                String data = RetrieveRSS(url);

                form.ClearItems();

                try
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml fetches no external DTD or entity while parsing.
                    doc.XmlResolver = null;
                    doc.LoadXml(data);

                    form.UpdateTree(true);

                    // Matches only a document whose root element is rss. A feed with any other
                    // root yields no channel title and no items.
                    XmlNodeList channel_info = doc.SelectNodes("/rss/channel/title");
                    int count = channel_info.Count;
                    // assume 1
                    string chan_title = (count > 0) ? channel_info[0].InnerText : "";
                    if (!chan_title.Equals(""))
                    {
                        form.AddBaseItem(chan_title);
                    }

                    XmlNodeList items = doc.SelectNodes("/rss/channel/item");
                    HtmlSanitizer sanitizer = new HtmlSanitizer();
                    foreach (XmlNode node in items)
                    {
                        string title = "";
                        string desc = "";
                        string link = "";

                        // Child names are compared case-insensitively. If a tag repeats, the last
                        // one wins. The description keeps its HTML after HtmlSanitizer cleans it,
                        // because it is shown in the browser control; the title and link are
                        // reduced to plain text.
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            if (child.Name.Equals("title", StringComparison.OrdinalIgnoreCase))
                            {
                                title = StripHTML(child.InnerText);
                            }
                            else if (child.Name.Equals("desc", StringComparison.OrdinalIgnoreCase) || child.Name.Equals("description", StringComparison.OrdinalIgnoreCase))
                            {
                                desc = sanitizer.Sanitize(child.InnerText);
                            }
                            else if (child.Name.Equals("link", StringComparison.OrdinalIgnoreCase))
                            {
                                link = StripHTML(child.InnerText);
                            }
                        }

                        // An item is added only when its title, description and link are all
                        // non-empty, so every item node has a non-empty Link. AddSubItem depends
                        // on this.
                        if (!title.Equals("") && (desc!=null && !desc.Equals("")) && (link!=null && !link.Equals("")))
                        {
                            form.AddSubItem(title, desc, link);
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    return;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }

                form.UpdateTree(false);
                // When a repeat interval is active, the controls stay disabled and the button
                // keeps reading Stop between timer fetches.
                form.EnableControls(!form.RepeatProcess);
                form.ShowAnimation(false);
            }
        }

        /// <summary>
        /// A tree node that carries an item's description and link. The channel node is built with
        /// the one-argument constructor, so its empty Link marks it as the channel.
        /// </summary>
        private class RSSNode : TreeNode
        {
            private string desc;
            private string link;

            public string Title { get { return this.Text; } }
            public string Desc { get { return desc; } }
            public string Link { get { return link; } }

            public RSSNode(string title)
            {
                this.Text = title;
                desc = "";
                link = "";
            }

            public RSSNode(string title, string desc, string link)
            {
                this.Text = title;
                this.desc = desc;
                this.link = link;
            }
        }

        /// <summary>
        /// Static, so every instance of the form shares it. It is true while a fetch or repeat
        /// cycle is running, and only EnableControls sets it.
        /// </summary>
        private static Boolean isReading=false;
        private RSSThread theThreadObject;
        private Thread theThread;
        private Boolean repeatProcess;

        public RSSMainForm()
        {
            InitializeComponent();

            InitializeDropdown();

            labelTitle.Text = "";
            linkLabelURL.Text = "";
            webBrowserDesc.DocumentText = "";
        }

        /// <summary>
        /// Marks every slot as having no repeat interval, fills slots from registry values that
        /// exist, and then rebuilds the dropdown.
        /// </summary>
        private void InitializeDropdown()
        {
            for (int i = 0; i < url_intervals.Length; i++)
            {
                url_intervals[i] = -1;
            }

            for (int i = 0; i < urls.Length; i++)
            {
                string url = RegRead(URL_KEYS[i]);
                if (url != null)
                {
                    urls[i] = url;
                }

                string interval = RegRead(INT_KEYS[i]);
                if (interval != null)
                {
                    // Intervals are stored as decimal strings by the close handler, so they are
                    // parsed back here.
                    url_intervals[i] = Int32.Parse(interval);
                }
            }

            UpdateDropdown();
        }

        /// <summary>
        /// Lists only non-empty slots. Slots are filled from index 0, so dropdown index i still
        /// matches urls[i]; the selection handler depends on this.
        /// </summary>
        private void UpdateDropdown()
        {
            comboBoxRecentFeeds.Items.Clear();

            for (int i = 0; i < urls.Length; i++)
            {
                if (urls[i] != null && urls[i].Length > 0)
                {
                    comboBoxRecentFeeds.Items.Add(urls[i]);
                }
            }
        }

        /// <summary>
        /// Keeps a most-recent-first list. An existing URL, matched by case-sensitive comparison,
        /// keeps its place and only its interval changes. A new URL pushes the others down and the
        /// fifth is dropped: for example, with slots [a,b,c,d,e], adding f gives [f,a,b,c,d].
        /// </summary>
        private void UpdateUrls(string url, int interval)
        {
            if (url == null || url.Length == 0)
            {
                return;
            }

            for (int i = 0; i < urls.Length; i++)
            {
                if (url.Equals(urls[i]))
                {
                    url_intervals[i] = interval;
                    return;
                }
            }

            for (int i = (urls.Length - 1); i > 0; i--)
            {
                urls[i] = urls[i - 1];
                url_intervals[i] = url_intervals[i - 1];
            }

            urls[0] = url;
            url_intervals[0] = interval;
        }

        /// <summary>
        /// Reads a string value under the current user's key. Value names are stored in upper case,
        /// so "url1" is read as "URL1". Returns null when the key is missing, the value is absent,
        /// or the value is not a string.
        /// </summary>
        private string RegRead(string KeyName)
        {
            RegistryKey rk = Registry.CurrentUser;
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            if (sk1 == null)
            {
                return null;
            }

            try
            {
                return (string)sk1.GetValue(KeyName.ToUpper());
            }
            catch
            {

            }
            finally
            {
                sk1.Close();
            }

            return null;
        }

        /// <summary>
        /// Creates the key when it is missing and stores the value under the upper-cased name.
        /// Returns false instead of throwing on any failure.
        /// </summary>
        public bool RegWrite(string KeyName, Object Value)
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser;
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                sk1.SetValue(KeyName.ToUpper(), Value);
                sk1.Close();

                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Each of the tree and control methods that follow checks InvokeRequired and, when called
        /// from the worker, calls itself again through Invoke on the UI thread. The worker waits
        /// until that call has finished.
        /// </summary>
        private void AddBaseItem(string title)
        {
            if (treeViewRSS.InvokeRequired)
            {
                AddBaseItemDelegate d = AddBaseItem;
                treeViewRSS.Invoke(d, new object[] { title });
            }
            else
            {
                RSSNode rssNode = new RSSNode(title);
                treeViewRSS.Nodes.Add(rssNode);
            }
        }

        private void AddSubItem(string title, string desc, string link)
        {
            if (treeViewRSS.InvokeRequired)
            {
                AddSubItemDelegate d = AddSubItem;
                treeViewRSS.Invoke(d, new object[] { title, desc, link });
            }
            else
            {
                RSSNode rssNode = new RSSNode(title, desc, link);
                TreeNodeCollection nodes = treeViewRSS.Nodes;
                // the items go under the channel's node, or at the top where the channel has no title
                if (nodes.Count > 0 && ((RSSNode)nodes[0]).Link.Equals(""))
                {
                    nodes = nodes[0].Nodes;
                }
                nodes.Add(rssNode);
            }
        }

        private void ClearItems()
        {
            if (treeViewRSS.InvokeRequired)
            {
                ClearAllItemsDelegate d = ClearItems;
                treeViewRSS.Invoke(d, new object[] { });
            }
            else
            {
                treeViewRSS.Nodes.Clear();
            }
        }

        /// <summary>
        /// True suspends redrawing while nodes are added. False expands every node and resumes
        /// drawing, so the whole tree appears at once.
        /// </summary>
        private void UpdateTree(Boolean bBegin)
        {
            if (treeViewRSS.InvokeRequired)
            {
                UpdateTreeDelegate d = UpdateTree;
                treeViewRSS.Invoke(d, new object[] { bBegin });
            }
            else
            {
                if (bBegin)
                {
                    treeViewRSS.BeginUpdate();
                }
                else
                {
                    treeViewRSS.ExpandAll();
                    treeViewRSS.EndUpdate();                        
                }
            }
        }

        /// <summary>
        /// Passing false disables the input controls, sets the button to Stop and marks a read as
        /// running. Passing true does the reverse.
        /// </summary>
        private void EnableControls(Boolean enable)
        {
            if (this.InvokeRequired)
            {
                EnableControlsDelegate d = EnableControls;
                this.Invoke(d, new object[] { enable });
            }
            else
            {
                comboBoxRecentFeeds.Enabled = enable;
                textBoxUpdateInterval.Enabled = enable;
                labelFeedURL.Enabled = enable;
                labelUpdateInterval.Enabled = enable;
                labelMinutes.Enabled = enable;

                if (enable)
                {
                    buttonGoStop.Text = "Go";
                }
                else
                {
                    buttonGoStop.Text = "Stop";
                }

                isReading = !enable;
            }
        }

        /// <summary>
        /// The animation picture sits over the same area as the URL and interval controls, so they
        /// are hidden while it shows.
        /// </summary>
        private void ShowAnimation(Boolean bShow)
        {
            if (this.InvokeRequired)
            {
                ShowAnimationDelegate d = ShowAnimation;
                this.Invoke(d, new object[] { bShow });
            }
            else
            {
                if (bShow)
                {
                    comboBoxRecentFeeds.Hide();
                    textBoxUpdateInterval.Hide();
                    labelFeedURL.Hide();
                    labelUpdateInterval.Hide();
                    labelMinutes.Hide();

                    pictureBoxAnimate.Show();
                }
                else
                {
                    pictureBoxAnimate.Hide();

                    comboBoxRecentFeeds.Show();
                    textBoxUpdateInterval.Show();
                    labelFeedURL.Show();
                    labelUpdateInterval.Show();
                    labelMinutes.Show();
                }
            }
        }

        /// <summary>
        /// Each call starts a new thread. Only the most recent thread is kept in theThread, and
        /// that is the one the close handler aborts.
        /// </summary>
        private void FetchFeed(string url)
        {
            theThreadObject = new RSSThread(url, this);
            theThread = new Thread(new ThreadStart(theThreadObject.ThreadMethod));

            theThread.Start();
        }

        private void buttonGoStop_Click(object sender, EventArgs e)
        {
            if (!isReading)
            {
                // this is a go
                String url = comboBoxRecentFeeds.Text;
                FetchFeed(url);

                String num = textBoxUpdateInterval.Text;
                int numValue = -1;
                // The upper bound is Int32.MaxValue / 60000, which is 35791 minutes, so converting
                // to milliseconds cannot overflow. For example, 5 becomes 300000 ms.
                if (Int32.TryParse(num, out numValue) && numValue > 0 && numValue <= Int32.MaxValue / 60000)
                {
                    // this is a valid interval
                    timerUpdate.Interval = (numValue * 60000);
                    timerUpdate.Start();

                    repeatProcess = true;
                }
                else
                {
                    // An invalid or empty interval is stored as -1, meaning fetch once.
                    numValue = -1;
                    repeatProcess = false;
                }

                UpdateUrls(url, numValue);

                UpdateDropdown();

                buttonGoStop.Text = "Stop";
            }
            else
            {
                timerUpdate.Stop();
                repeatProcess = false;

                buttonGoStop.Text = "Go";
                ShowAnimation(false);
            }

            // isReading still holds its value from before the click, so this call flips the state.
            // After Go (false), the controls are disabled and the flag is set. After Stop (true),
            // the controls are enabled again and the flag is cleared.
            EnableControls(isReading);
        }

        /// <summary>
        /// Writes each filled slot back to the registry, with the interval as a string so RegRead's
        /// string cast succeeds later, and then aborts the latest worker thread.
        /// </summary>
        private void RSSMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // save our urls
                for (int i = 0; i < urls.Length; i++)
                {
                    if (urls[i] != null)
                    {
                        RegWrite(URL_KEYS[i], urls[i]);
                        RegWrite(INT_KEYS[i], string.Format("{0}", url_intervals[i]));
                    }
                }

                if (theThread != null)
                {
                    theThread.Abort();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the stored interval for the chosen feed, or clears the box when that feed has -1.
        /// </summary>
        private void comboBoxRecentFeeds_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int idx = comboBoxRecentFeeds.SelectedIndex;
            if (idx < 0 || idx >= urls.Length)
            {
                return;
            }

            int interval = url_intervals[idx];
            if (interval < 0)
            {
                textBoxUpdateInterval.Text = "";
                return;
            }

            textBoxUpdateInterval.Text = string.Format("{0}", interval);
        }

        /// <summary>
        /// Showing the channel node gives an empty link and description, because those are its
        /// empty fields.
        /// </summary>
        private void treeViewRSS_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RSSNode node = (RSSNode)e.Node;
            if (node != null)
            {
                labelTitle.Text = node.Text;
                // A LinkLabel treats a single ampersand as a mnemonic marker, so each one is
                // doubled to show literally; the click handler undoes this.
                linkLabelURL.Text = node.Link.Replace("&", "&&");
                webBrowserDesc.DocumentText = node.Desc;
            }
            else
            {
                labelTitle.Text = "";
                linkLabelURL.Text = "";
                webBrowserDesc.DocumentText = "";
            }
        }

        private void linkLabelURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender.Equals(linkLabelURL))
            {
                // Undoes the doubling done for display. Then only absolute http or https addresses
                // are passed to the shell to open.
                string url = linkLabelURL.Text.Replace("&&", "&");

                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    return;
                }

                var ps = new System.Diagnostics.ProcessStartInfo(url)
                {
                    UseShellExecute = true,
                    Verb = "open"
                };

                System.Diagnostics.Process.Start(ps);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutRSSReaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var a = System.Reflection.Assembly.GetExecutingAssembly();

            AboutDialog about = new AboutDialog(a);
            about.ShowDialog();
        }

        /// <summary>
        /// Runs on the UI thread at the chosen interval and fetches whatever URL is in the dropdown
        /// text.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            string url = comboBoxRecentFeeds.Text;

            FetchFeed(url);
        }

        /// <summary>
        /// Read by the worker at the end of each fetch to decide whether the controls stay
        /// disabled.
        /// </summary>
        private Boolean RepeatProcess { get { return this.repeatProcess; } }
    }

    /// <summary>
    /// These signatures match the form methods that re-invoke themselves on the UI thread.
    /// </summary>
    public delegate void ClearAllItemsDelegate();
    public delegate void AddBaseItemDelegate(String title);
    public delegate void AddSubItemDelegate(String title, String desc, String link);
    public delegate void UpdateTreeDelegate(Boolean bBegin);
    public delegate void EnableControlsDelegate(Boolean bEnable);
    public delegate void ShowAnimationDelegate(Boolean bShow);
}
