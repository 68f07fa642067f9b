/*
 * Shows a Sample object in a PropertyGrid so each of its properties can be edited through the
 * editor named on it. Every property carries the same editor attribute, so any difference in what
 * they show has to come from the property name the editor is given. About is an int while the rest
 * are strings.
 */
namespace Ctl3d.Example
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// A plain object with the property names the editor is written for.
    /// </summary>
    public class Sample
    {
        /// <summary>
        /// Assembly-qualified name in "type, assembly" form, resolved by name when a property is
        /// asked for its editor.
        /// </summary>
        const string FileNameEditor = "Ctl3d.FileNameEditorMms, Ctl3d";

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public int About { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string LoadTemplateFile { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string TextureFace { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string PictureCustom { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string PictureDisabled { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string PictureUp { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string SoundClick { get; set; }

        [Editor(FileNameEditor, typeof(UITypeEditor))]
        public string CursorHand { get; set; }
    }

    internal static class Program
    {
        /// <summary>
        /// Shows a Sample in a PropertyGrid that fills the form.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var form = new Form { Text = "Ctl3d example" };
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = new Sample() });
            // Blocks until the form closes; [STAThread] on Main is needed because file dialogs
            // require a single-threaded apartment.
            Application.Run(form);
        }
    }
}
