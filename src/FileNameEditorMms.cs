namespace Ctl3d
{
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    internal class FileNameEditorMms : FileNameEditor
    {
        internal CommonElements CE;

        /// <summary>
        /// We override this method,
        /// displaying an OpenFileDialog instead of the FilePicker.
        /// If the user picks a file, we return its complete path,
        /// which will be saved by the designer.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // A fresh CommonElements is created on every edit, so nothing in CE carries over from
            // an earlier call.
            CE = new CommonElements();
            PropertyDescriptor c = context.PropertyDescriptor;

            // The About entry never opens a file dialog; it returns 0, which becomes the
            // property's new value.
            if (c.DisplayName.Equals("About"))
            {
                // About window
                CE.ABM.UseUnicodeStrings(0);
                // UseUnicodeStrings is set to 0 only while the about box is shown and goes back to
                // 1 afterwards.
                CE.AboutBox();
                CE.ABM.UseUnicodeStrings(1);

                return 0;
            }

            using OpenFileDialog d = new OpenFileDialog();

            // Templates return before the initial directory is set, so their dialog opens in its
            // default folder whatever the current value is.
            if (c.DisplayName.Equals("LoadTemplateFile"))
            {
                // File filter for templates
                d.Filter = "Template files (*.3bt) |*.3bt|All files (*.*)|*.*||";
                // Dialog's title
                d.Title = "Choose a 3D Control template";

                if (d.ShowDialog() == DialogResult.OK)
                {
                    // Return the chosen template's path
                    return d.FileName;
                }

                // Return unmodified value
                return value != null ? value.ToString() : null;
            }

            // Set initial directory
            if (value != null)
            {
                string t = value.ToString();
                // Only the part before the last backslash is kept, e.g. "C:\Art\wood.bmp" gives
                // "C:\Art". With no backslash, or one only at index 0, u stays empty and the
                // dialog uses its default folder.
                int i = t.LastIndexOf('\\');
                string u = "";
                if (i > 0)
                {
                    u = t.Substring(0, i);
                }

                d.InitialDirectory = u;
            }

            // Set file filter
            string s = c.DisplayName.Substring(0, 5);
            // A prefix that matches no branch leaves Filter and Title unset, and the dialog opens
            // with its default title.
            if (s.CompareTo("Textu") == 0)
            {
                // Filter for for textures
                d.Filter = "Texture files (*.bmp, *.png, *.jpg) |*.bmp;*.png;*.jpg|All files (*.*)|*.*||";
                // Dialog's title
                d.Title = string.Format("Select a texture file for the \"{0}\" property", c.DisplayName);
            }
            else if (s.CompareTo("Pictu") == 0)
            {
                // Filters for for pictures
                if (c.DisplayName.Equals("PictureCustom"))
                {
                    // PictureCustom, PictureDisabled and every other Picture name each get their
                    // own list of file types.
                    d.Filter = "All Graphics files|*.bmp;*.png;*.gif|Picture files (*.bmp, *.png, *.gif) |*.bmp;*.png;*.gif|All files (*.*)|*.*||";
                    // Dialog's title
                    d.Title = string.Format("Select a picture file for the \"{0}\" property", c.DisplayName);
                }
                else if (c.DisplayName.Equals("PictureDisabled"))
                {
                    d.Filter = "All Graphics files|*.bmp;*.png;*.jpg;*.gif;*.tif;*.ico|Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |*.bmp;*.png;*.jpg;*.gif;*.tif|Icon files (*.ico) |*.ico|All files (*.*)|*.*||";
                    // Dialog's title
                    d.Title = string.Format("Select a picture file for the \"{0}\" property", c.DisplayName);
                }
                else
                {
                    d.Filter = "All Graphics files |*.bmp;*.png;*.jpg;*.gif;*.tif;*.avi;*.gif;*.ico|Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |*.bmp;*.png;*.jpg;*.gif;*.tif|Animations (*.avi, *.gif) |*.avi;*.gif|Icon files (*.ico) |*.ico|All files (*.*)|*.*||";
                    // Dialog's title
                    d.Title = string.Format("Select a picture or animation file for the \"{0}\" property", c.DisplayName);
                }
            }
            else if (s.CompareTo("Sound") == 0)
            {
                // Filter for sounds
                d.Filter = "Sound files (*.wav) |*.wav|All files (*.*)|*.*||";
                // Dialog's title
                d.Title = string.Format("Select a sound file for the \"{0}\" property", c.DisplayName);
            }
            else if (s.CompareTo("Curso") == 0)
            {
                // Filter for cursors
                d.Filter = "Cursor files (*.cur, *.ani) |*.cur;*.ani|All files (*.*)|*.*||";
                // Dialog's title
                d.Title = string.Format("Select a cursor file for the \"{0}\" property", c.DisplayName);
            }

            // Show the dialog box
            if (d.ShowDialog() == DialogResult.OK)
            {
                // Return the chosen file's path
                return d.FileName;
            }

            // Return unmodified value
            return value != null ? value.ToString() : null;
        }
    }
}
