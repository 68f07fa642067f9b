/*
 * Calls the editor's EditValue as a PropertyGrid would, while a WinForms timer answers the modal
 * dialog it opens. The timer takes the first visible form in the process, records its title and
 * contents into seen, may type a file name, then clicks a named button, which lets EditValue
 * return. Parallel runs are off because another test's visible form could be picked up instead.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ctl3d.Tests
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    // Runs the editor as a PropertyGrid does and answers its dialogs from a timer
    public class EditorTests
    {
        /// <summary>
        /// Supplies only the property descriptor, which carries the name and the editor; every
        /// other member is an inert default.
        /// </summary>
        class Context : ITypeDescriptorContext
        {
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public IContainer Container => null;
            public object Instance => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public object GetService(Type t) => null;
        }

        // What the dialog showed: title, filter list, folder (file dialog) or Unicode mode (About)
        string[] seen;

        object Edit(string name, object value, string button, string file = null)
        {
            // Builds a descriptor for a made-up property on EditorTests, so any name can be tried
            // without declaring it.
            PropertyDescriptor pd = TypeDescriptor.CreateProperty(typeof(EditorTests), name, typeof(string),
                new EditorAttribute("Ctl3d.FileNameEditorMms, Ctl3d", typeof(UITypeEditor)));
            var editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
            int ticks = 0;
            // Ticks are counted only while a form is visible, so the button is clicked on the
            // tenth such tick, about one second after the dialog appears.
            var timer = new Timer { Interval = 100 };
            // The modal dialog's own message loop pumps the timer's messages, which is why this
            // handler runs while EditValue is still blocked.
            timer.Tick += (s, e) =>
            {
                // Wait a while after the dialog shows: closing it while it makes thumbnails hangs
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible);
                if (f == null || ++ticks < 10)
                    return;
                timer.Stop();
                ComboBox[] boxes = f.Controls.OfType<ComboBox>().ToArray();
                // No combo boxes means the About box, so the engine's Unicode mode is read
                // instead; otherwise combo 0 holds the filter list, 1 the file name and 2 the
                // folder.
                seen = boxes.Length == 0
                    ? new[] { f.Text, Field(Field(Field(editor, "CE"), "ABM"), "UnicodeStrings").ToString() }
                    : new[] { f.Text, string.Join("|", boxes[0].Items.Cast<object>()), boxes[2].Text };
                if (file != null)
                    boxes[1].Text = file;
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            return editor.EditValue(new Context { PropertyDescriptor = pd }, null, value);
        }

        /// <summary>
        /// Reads a non-public instance field by name; internal fields count as non-public to
        /// reflection.
        /// </summary>
        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Theory]
        [InlineData("TextureBack", "Select a texture file for the \"TextureBack\" property",
            "Texture files (*.bmp, *.png, *.jpg) |All files (*.*)|", true)]
        [InlineData("LoadTemplateFile", "Choose a 3D Control template", "Template files (*.3bt) |All files (*.*)|", false)]
        public void ChoosingAFileReturnsItsPath(string name, string title, string filter, bool inValuesFolder)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(dir, "chosen");
            File.WriteAllText(file, "");
            // The old value's folder is the fresh temp folder, so seen[2] shows whether the dialog
            // started there.
            Assert.Equal(file, Edit(name, dir.Replace('/', '\\') + "\\old", "Open", file));
            Assert.Equal(new[] { title, filter }, seen.Take(2));
            Assert.Equal(inValuesFolder, Path.GetFileName(dir) == seen[2]);
        }

        [Fact]
        public void AboutShowsItsBoxWithUnicodeOffAndReturnsZero()
        {
            // ButtonEngine starts with Unicode on (1), so seeing 0 means the About edit switched
            // it off.
            Assert.Equal(0, Edit("About", "x", "OK"));
            Assert.Equal(new[] { "About Ctl3d", "0" }, seen);
        }

        [Theory]
        [InlineData("PictureCustom", "Select a picture file for the \"PictureCustom\" property",
            "All Graphics files|Picture files (*.bmp, *.png, *.gif) |All files (*.*)|")]
        [InlineData("PictureDisabled", "Select a picture file for the \"PictureDisabled\" property",
            "All Graphics files|Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |Icon files (*.ico) |All files (*.*)|")]
        [InlineData("PictureUp", "Select a picture or animation file for the \"PictureUp\" property",
            "All Graphics files |Picture files (*.bmp, *.png, *.jpg, *.gif, *.tif) |Animations (*.avi, *.gif) |Icon files (*.ico) |All files (*.*)|")]
        [InlineData("SoundClick", "Select a sound file for the \"SoundClick\" property", "Sound files (*.wav) |All files (*.*)|")]
        [InlineData("CursorHand", "Select a cursor file for the \"CursorHand\" property", "Cursor files (*.cur, *.ani) |All files (*.*)|")]
        [InlineData("Backdrop", "Open", "")]
        public void EachNameGetsItsFilterAndTitleAndCancelKeepsTheValue(string name, string title, string filter)
        {
            // An int goes in and its string form is expected back; Backdrop, an unlisted name, is
            // expected to get the plain Open title and no filter.
            Assert.Equal("7", Edit(name, 7, "Cancel"));
            Assert.Equal(title, seen[0]);
            Assert.Equal(filter, seen[1]);
        }
    }
}
