using System;
using System.Reflection;
using System.Windows.Forms;

namespace elteMex
{
    /// <summary>
    /// The About box: title, version, copyright, company and description from the assembly's
    /// attributes.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            // The title is read once and used for both the window caption and the product label.
            string title = attribute<AssemblyTitleAttribute>(asm, a => a.Title);
            this.Text = "About " + title;
            this.labelProductName.Text = title;
            this.labelVersion.Text = "Version " + asm.GetName().Version;
            this.labelCopyright.Text = attribute<AssemblyCopyrightAttribute>(asm, a => a.Copyright);
            this.labelCompanyName.Text = attribute<AssemblyCompanyAttribute>(asm, a => a.Company);
            this.textBoxDescription.Text = attribute<AssemblyDescriptionAttribute>(asm, a => a.Description);
        }

        /// <summary>
        /// Returns the first attribute of type T, or an empty string when the assembly has none;
        /// inherited attributes are not searched.
        /// </summary>
        private static string attribute<T>(Assembly asm, Func<T, string> value) where T : Attribute
        {
            object[] attributes = asm.GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? "" : value((T)attributes[0]);
        }
    }
}
