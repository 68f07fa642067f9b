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
            PropertyDescriptor descriptor = context.PropertyDescriptor;

            // The About entry never opens a file dialog; it returns 0, which becomes the
            // property's new value.
            if (descriptor.DisplayName.Equals("About"))
            {
                // About window
                CE.ABM.UseUnicodeStrings(0);
                // UseUnicodeStrings is set to 0 only while the about box is shown and goes back to
                // 1 afterwards.
                CE.AboutBox();
                CE.ABM.UseUnicodeStrings(1);

                return 0;
            }

            using OpenFileDialog dialog = new OpenFileDialog();

            // Templates return before the initial directory is set, so their dialog opens in its
            // default folder whatever the current value is.
            if (descriptor.DisplayName.Equals("LoadTemplateFile"))
            {
                // File filter for templates
                dialog.Filter = "Template files (*.3bt) |*.3bt|All files (*.*)|*.*||";
                // Dialog's title
                dialog.Title = "Choose a 3D Control template";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Return the chosen template's path
                    return dialog.FileName;
                }

                // Return unmodified value
                return value != null ? value.ToString() : null;
            }

            // Set initial directory
            if (value != null)
            {
                string path = value.ToString();
                // Only the part before the last backslash is kept, e.g. "C:\Art\wood.bmp" gives
                // "C:\Art". With no backslash, or one only at index 0, directory stays empty and the
                // dialog uses its default folder.
                int i = path.LastIndexOf('\\');
                string directory = "";
                if (i > 0)
                {
                    directory = path.Substring(0, i);
                }

                dialog.InitialDirectory = directory;
            }

            // Set file filter
            string prefix = descriptor.DisplayName.Substring(0, 5);
            // A prefix that matches no branch leaves Filter and Title unset, and the dialog opens
            // with its default title.
            if (prefix.CompareTo("Textu") == 0)
            {
                // Filter for textures
                dialog.Filter = "Texture files (*.bmp, *.png, *.jpg) |*.bmp;*.png;*.jpg|All files (*.*)|*.*||";
                // Dialog's title
                dialog.Title = string.Format("Select a texture file for the \"{0}\" property", descriptor.DisplayName);
            }
            else if (prefix.CompareTo("Pictu") == 0)
            {
                // Filters for pictures
                if (descriptor.DisplayName.Equals("PictureCustom"))
                {
                    // PictureCustom, PictureDisabled and every other Picture name each get their
                    // own list of file types.
                    dialog.Filter = "All Graphics files|*.bmp;*.png;*.gif|Picture files (*.bmp, *.png, *.gif) |*.bmp;*.png;*.gif|All files (*.*)|*.*||";
                    // Dialog's title
                    dialog.Title = string.Format("Select a picture file for the \"{0}\" property", descriptor.DisplayName);
                }
                else if (descriptor.DisplayName.Equals("PictureDisabled"))
                {
                    dialog.Filter = "All Graphics files|*.bmp;*.png;*.jpg;*.gif;*.tif;*.ico|Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |*.bmp;*.png;*.jpg;*.gif;*.tif|Icon files (*.ico) |*.ico|All files (*.*)|*.*||";
                    // Dialog's title
                    dialog.Title = string.Format("Select a picture file for the \"{0}\" property", descriptor.DisplayName);
                }
                else
                {
                    dialog.Filter = "All Graphics files |*.bmp;*.png;*.jpg;*.gif;*.tif;*.avi;*.gif;*.ico|Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |*.bmp;*.png;*.jpg;*.gif;*.tif|Animations (*.avi, *.gif) |*.avi;*.gif|Icon files (*.ico) |*.ico|All files (*.*)|*.*||";
                    // Dialog's title
                    dialog.Title = string.Format("Select a picture or animation file for the \"{0}\" property", descriptor.DisplayName);
                }
            }
            else if (prefix.CompareTo("Sound") == 0)
            {
                // Filter for sounds
                dialog.Filter = "Sound files (*.wav) |*.wav|All files (*.*)|*.*||";
                // Dialog's title
                dialog.Title = string.Format("Select a sound file for the \"{0}\" property", descriptor.DisplayName);
            }
            else if (prefix.CompareTo("Curso") == 0)
            {
                // Filter for cursors
                dialog.Filter = "Cursor files (*.cur, *.ani) |*.cur;*.ani|All files (*.*)|*.*||";
                // Dialog's title
                dialog.Title = string.Format("Select a cursor file for the \"{0}\" property", descriptor.DisplayName);
            }

            // Show the dialog box
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Return the chosen file's path
                return dialog.FileName;
            }

            // Return unmodified value
            return value != null ? value.ToString() : null;
        }
    }
}
