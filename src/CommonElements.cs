namespace Ctl3d
{
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// What the control's editors share: the 3D button engine and the About box.
    /// </summary>
    internal class CommonElements
    {
        internal ButtonEngine ABM = new ButtonEngine();

        /// <summary>
        /// Shows the modal About box with the library's name and version.
        /// </summary>
        internal void AboutBox()
        {
            AssemblyName a = typeof(CommonElements).Assembly.GetName();
            MessageBox.Show(string.Format("{0} {1}", a.Name, a.Version), "About " + a.Name);
        }
    }
}
