using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZendaRixAbout;

namespace RSSReader.Tests
{
    public class RSSMainFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void WindowStartsFromItsResources()
        {
            using (RSSMainForm form = new RSSMainForm())
            {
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
                Application.Idle += ReadAndClose;
                ((ToolStripMenuItem)form.MainMenuStrip.Items["helpToolStripMenuItem"]).DropDownItems["aboutRSSReaderToolStripMenuItem"].PerformClick();
                Application.Idle -= ReadAndClose;

                Assert.Contains("RSS Reader", shown);
                Assert.Contains("Version " + typeof(RSSMainForm).Assembly.GetName().Version, shown);

                void ReadAndClose(object sender, System.EventArgs e)
                {
                    AboutDialog about = Application.OpenForms.OfType<AboutDialog>().FirstOrDefault();
                    if (about != null && shown == null)
                    {
                        shown = about.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                        Find<Button>(about, "buttonOK").PerformClick();
                    }
                }
            }
        }
    }
}
