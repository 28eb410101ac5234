/*
 * Fills the dialog's title bar and labels from the assembly-level attributes of the assembly
 * passed in, reading each one through a single generic helper. The version comes from the assembly
 * name instead of an attribute, so it is shown even when no attributes are set.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZendaRixAbout
{
    public partial class AboutDialog : Form
    {
        public AboutDialog(Assembly assembly)
        {
            InitializeComponent();

            this.Text = "About " + AttributeText<AssemblyTitleAttribute>(assembly, a => a.Title);
            labelProduct.Text = AttributeText<AssemblyProductAttribute>(assembly, a => a.Product);
            labelVersion.Text = "Version " + assembly.GetName().Version;
            labelCopyright.Text = AttributeText<AssemblyCopyrightAttribute>(assembly, a => a.Copyright);
            labelCompany.Text = AttributeText<AssemblyCompanyAttribute>(assembly, a => a.Company);
            labelDescription.Text = AttributeText<AssemblyDescriptionAttribute>(assembly, a => a.Description);
        }

        private static string AttributeText<T>(Assembly assembly, Func<T, string> text) where T : Attribute
        {
            T attribute = (T)Attribute.GetCustomAttribute(assembly, typeof(T));
            if (attribute == null)
            {
                // A missing attribute leaves its label blank, and a missing title leaves the
                // caption as "About ".
                return "";
            }

            return text(attribute);
        }
    }
}
